using System;
using System.Configuration;
using System.IO;
using System.Text;
using System.Linq;
using System.Text.RegularExpressions;

namespace BrilaBex.BusinessRules
{
	/// <summary>
	/// Where a candidate's uploaded resumes are kept: ResumeSavedPath/&lt;candidateSid&gt;&lt;Eng|Chin&gt;.&lt;ext&gt;.&lt;ResumeExtraPostfix&gt;
	/// (the name the company pages read back; a cover letter adds ".cov").
	/// </summary>
	public class CandidateUploadResume
	{
		static string Folder { get { return ConfigurationManager.AppSettings["ResumeSavedPath"]; } }

		/// <summary>The extension of a file name, without the dot ("" when none).</summary>
		public string GetFileExtension(string fileName)
		{
			return Path.GetExtension(fileName ?? "").TrimStart('.');
		}

		/// <summary>
		/// For an uploaded file: the path to save it at and its original name (without folders).
		/// False when nothing was uploaded.
		/// </summary>
		public bool CalcResumeUploadName(int candidateSid, string postedFileName, out string savePath, out string originalName, string resumeLanguage)
		{
			originalName = Path.GetFileName((postedFileName ?? "").Replace('\\', '/'));
			savePath = "";
			if (originalName.Length == 0) return false;
			savePath = Path.Combine(Folder, candidateSid + resumeLanguage + "." + GetFileExtension(originalName) + "." + ConfigurationManager.AppSettings["ResumeExtraPostfix"]);
			return true;
		}

		/// <summary>
		/// The path of the candidate's uploaded resume in the page's language (English for "en-us",
		/// else Chinese), or the other one when only that exists; the latest upload of that language. False when there is none.
		/// </summary>
		public bool GetResumeUrl(int candidateSid, bool coverLetter, ref string resumeUrl, string lingo)
		{
			string first = lingo == "en-us" ? "Eng" : "Chin", second = first == "Eng" ? "Chin" : "Eng";
			foreach (string language in new[] { first, second })
			{
				string file = Directory.GetFiles(Folder, candidateSid + language + ".*").Where(f => !f.EndsWith(".cov")).OrderByDescending(File.GetLastWriteTimeUtc).FirstOrDefault();
				if (file == null) continue;
				resumeUrl = file;
				return true;
			}
			return false;
		}
	}

	/// <summary>Reads the text of an uploaded document (plain text, or the readable runs of a binary file).</summary>
	public class CandidateResumeParser
	{
		public string DocumentText = "";

		/// <summary>Loads the file's text into DocumentText; returns null when it read some text, else the
		/// (empty) list of lines (the cover-letter page takes a list as "not a valid file").</summary>
		public string[] LoadStreamForReUpload(string path, string extension)
		{
			byte[] bytes = File.ReadAllBytes(path);
			string text = Encoding.UTF8.GetString(bytes);
			if (extension.ToLowerInvariant() != "txt")
				text = string.Join("\n", Regex.Matches(text, @"[\p{L}\p{N}\p{P} ]{4,}").Cast<Match>().Select(m => m.Value));
			DocumentText = text.Trim();
			return DocumentText.Length > 0 ? null : new string[0];
		}
	}
}
