// Stand-in for KWLApp, the resume scoring engine of another application (absent here). It reads the
// uploaded resume on a background thread and moves the candidate's entry in the status table the
// site passes (Global.ScoreStatus) through the values the progress page reads: 1-9 while working,
// 10 when done, 11 when the resume can't be read. It scores nothing.
using System;
using System.Collections;
using System.IO;
using System.Threading;

namespace KWLApp.REView
{
	/// <summary>The values of a candidate's entry in the score status table.</summary>
	public static class ScoreState
	{
		public const int First = 1, Last = 9, Done = 10, Failed = 11;
	}
}

namespace KWLApp
{
	using KWLApp.REView;

	public class IndustryScoreHelper
	{
		/// <summary>Milliseconds between two progress steps.</summary>
		public static int StepDelay = 200;

		public void DisposeResumeOnUploadResume(int candidateSid, string resumePath, Hashtable status, string lingo)
		{
			Set(status, candidateSid, ScoreState.First);
			new Thread(() =>
			{
				bool read;
				try { read = File.ReadAllBytes(Resolve(resumePath)).Length > 0; } catch (Exception) { read = false; }
				for (int step = ScoreState.First + 1; read && step <= ScoreState.Last; step++)
				{
					Thread.Sleep(StepDelay);
					Set(status, candidateSid, step);
				}
				Set(status, candidateSid, read ? ScoreState.Done : ScoreState.Failed);
			}) { IsBackground = true }.Start();
		}

		static void Set(Hashtable status, int candidateSid, int value)
		{
			lock (status.SyncRoot) status[candidateSid] = value;
		}

		/// <summary>The path as it is on disk: the site passes it lower-cased, and Linux file names are case-sensitive.</summary>
		static string Resolve(string path)
		{
			if (File.Exists(path)) return path;
			string dir = "/";
			foreach (string part in path.Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries))
			{
				string next = Path.Combine(dir, part);
				if (!File.Exists(next) && !Directory.Exists(next) && Directory.Exists(dir))
					foreach (string entry in Directory.GetFileSystemEntries(dir))
						if (string.Equals(Path.GetFileName(entry), part, StringComparison.OrdinalIgnoreCase)) { next = entry; break; }
				dir = next;
			}
			return dir;
		}
	}
}
