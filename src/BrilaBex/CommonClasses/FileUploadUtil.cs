/*
 * Static helpers for a web app that handle uploaded files and resume text, with no shared state
 * between them. Some read a posted file field into bytes or report its type and length. Others
 * turn a stored byte array back into a bitmap and write it to the HTTP response as a GIF.
 * IsNoiseEntry tests one line of resume text against a single large regex. SaveResume stores an
 * uploaded resume and cover letter, pulls text from the cover letter into the session's candidate,
 * and records the upload through the database utilities.
 */
using System;
using System.Configuration;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;

using Brilabex.Admin.Biz.Entity;
using BrilaBex.BusinessRules;
using static BrilaBex.CommonClasses.BrilaBexCommonSession;
using BrilaBex.DBUtils;

namespace BrilaBex.CommonClasses
{
    /// <summary>
    /// Summary description for FileUploadUtil.
    /// </summary>
    public class FileUploadUtil
    {
        public FileUploadUtil()
        {

        }
        // Warning!!! 
        // The following conversions are not appropriate for large files since a byte[]
        // the size of the original file is created. 
        // In a web environment where individual files are relatively small and memory is 
        // relatively plentiful there are no problems.  In an environment where individual files
        // are very large (~100MB) or memory is very limited something else should be used.

        /// <summary>
        /// GetByteArrayFromFileField extracts the underlying data from an FileField.
        /// /// </summary>
        public static byte[] GetByteArrayFromFileField(HtmlInputFile fileField)
        {
            // The buffer is sized from the reported ContentLength, so an empty upload gives a
            // zero-length array; unlike the two helpers below, PostedFile is not checked for null
            // first.
            int length = fileField.PostedFile.ContentLength;
            byte[] binary = new byte[length];
            Stream st = fileField.PostedFile.InputStream;
            // A single Read call fills the buffer from the start of the input stream; the count it
            // returns is not checked.
            st.Read(binary, 0, length);
            return binary;
        }
        /// <summary>
        /// Returns the content type of the specified file field.
        /// 
        /// Returns null if no file is specified in the field.
        /// </summary>
        public static string FileFieldType(HtmlInputFile fileField)
        {
            // Return null if no file was specified.
            if (fileField.PostedFile != null)
            {
                return fileField.PostedFile.ContentType;
            }
            return null;
        }

        /// <summary>
        /// Returns the content length of the specified file field.
        /// 
        /// Returns 0 if no file is specified in the field.
        /// </summary>
        public static int FileFieldLength(HtmlInputFile fileField)
        {
            // Return 0 if no file was specified.
            if (fileField.PostedFile != null)
            {
                return fileField.PostedFile.ContentLength;
            }
            return 0;
        }


        /// <summary>
        /// Delivers the file.
        /// </summary>
        /// <param name="page"></param>
        /// <param name="data"></param>

        public static void DeliverFile(Page page, byte[] data, string type, int length)
        {
            // Passing string.Empty makes the overload below skip the content-disposition header.
            DeliverFile(page, data, type, length, string.Empty);
        }


        /// <summary>
        /// Delivers the file as a GIF image.
        /// </summary>
        /// <param name="page"></param>
        /// <param name="data"></param>
        /// <param name="type"></param>
        /// <param name="downloadFileName"></param>
        public static void DeliverFile(Page page, byte[] data, string type, int length, string downloadFileName)
        {
            //write a http header out with the content type and length
            page.Response.Clear();

            // The content type header comes from the caller, but the body written below is always
            // re-encoded as GIF.
            page.Response.ContentType = type;
            // Only a non-empty download name adds the header; a null name differs from
            // string.Empty, so it would still add "filename=" with nothing after it.
            if (downloadFileName != string.Empty)
            {
                page.Response.AddHeader("content-disposition", "filename=" + downloadFileName);
            }
            //output the data
            object MyObject = FileUploadUtil.ByteArrayToObject(data);
            // The data must be a serialized Bitmap (see ByteArrayToObject); any other deserialized
            // type makes this cast throw InvalidCastException.
            System.Drawing.Bitmap img = (Bitmap)MyObject;
            img.Save(page.Response.OutputStream, ImageFormat.Gif);
            // Ends the response so nothing else the page renders is appended after the image
            // bytes.
            page.Response.End();
        }

        /// <summary>
        /// Returns an object from a byte array
        /// </summary>
        /// <param name="byteObject"></param>
        public static object ByteArrayToObject(byte[] byteObject)
        {
            // The stream is created before the try so the finally block can close it on every
            // path, including the early null return.
            MemoryStream memStream = new MemoryStream();
            try
            {
                // Null input yields null rather than an exception; DeliverFile would then fail at
                // the Save call on a null image.
                if (byteObject == null) { return null; }
                memStream.Write(byteObject, 0, byteObject.Length);
                // The stream must be rewound after writing, or Deserialize would start reading at
                // the end and fail.
                memStream.Seek(0, SeekOrigin.Begin);
                BinaryFormatter binFormatter = new BinaryFormatter();
                // The binder is set before Deserialize so that type resolution during
                // deserialization goes through BitmapBinder.
                binFormatter.Binder = new global::UI.UserControls.SerializationHelper.BitmapBinder();
                object obj = binFormatter.Deserialize(memStream);
                return obj;
            }
            catch (System.Runtime.Serialization.SerializationException ex)
            {
                // Both catch blocks rethrow the caught exception to the caller; the only extra
                // work done is closing the stream in finally.
                throw ex;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                memStream.Close();
            }
        }


        /// <summary>
        /// Filtrate the noise entry in the resume.
        /// </summary>
        /// <param name="entryText"></param>
        /// <returns></returns>
        public static bool IsNoiseEntry(string entryText)
        {
            // Every alternative is joined with '|' into one pattern, so a match of any single
            // alternative marks the entry as noise.
            String strPattern = @"(^(\d){2}(\s*)-(\s*)(\d){2}$)|(^(\d){4}(\s*)-(\s*)(\d){4}$)";
            strPattern += @"|(^(\d){2}(\s*)-(\s*)current$)|(^(\d){2}(\s*)-(\s*)present$)";
            strPattern += @"|(^(\d){4}(\s*)-(\s*)current$)|(^(\d){4}(\s*)-(\s*)present$)";
            strPattern += @"|(^(\d){2}/(\d){2}(\s*)-(\s*)(\d){2}/(\d){2}$)|(^(\d){2}/(\d){4}(\s*)-(\s*)(\d){2}/(\d){4}$)";
            strPattern += @"|(^(\d){2}/(\d){2}(\s*)-(\s*)current$)";
            strPattern += @"|(^(\d){2}/(\d){2}(\s*)-(\s*)present$)";
            strPattern += @"|(^(\d){2}/(\d){4}(\s*)-(\s*)current$)";
            strPattern += @"|(^(\d){2}/(\d){4}(\s*)-(\s*)present$)";
            // No RegexOptions are given, so matching is case-sensitive and word alternatives such
            // as "apt", "street" or "jan" only match lowercase text; e.g. "apt 12" matches but
            // "Apt 12" does not.
            strPattern += @"|(^apt(\s*)\d+$)";
            // In "apt." and "st." the dot is unescaped and matches any one character, so "aptx 5"
            // also matches.
            strPattern += @"|(^apt.(\s*)\d+$)";
            strPattern += @"|(^apt:(\s*)\d+$)";
            strPattern += @"|(^apt-(\s*)\d+$)";
            strPattern += @"|(^(\d+)(\s+)street$)";
            strPattern += @"|(^(\d+)st(\s+)street$)";
            strPattern += @"|(^(\d+)nd(\s+)street$)";
            strPattern += @"|(^(\d+)rd(\s+)street$)";
            strPattern += @"|(^(\d+)th(\s+)street$)";
            // Alternatives without both anchors match anywhere in the text: "street:" only at the
            // start, while a later alternative catches any text ending in a space followed by
            // "st".
            strPattern += @"|(^street:)";
            strPattern += @"|((\s)st$)";
            strPattern += @"|((\s)st.$)";
            strPattern += @"|(^tel(\s*):(\d*)(-*)(\d*)(-*)(\d*)$)";
            strPattern += @"|(^telephone(\s*)(\d*)(-*)(\d*)(-*)(\d*)$)";
            strPattern += @"|(^telephone:(\s*)(\d*)(-*)(\d*)(-*)(\d*)$)";
            // These label alternatives need no anchors, so any line containing "phone:", "home:",
            // "business:", "cell:", "fax:" or "address:" counts as noise, however long it is.
            strPattern += @"|((\s*)phone:(\s*))";
            strPattern += @"|((\s*)home:(\s*))";
            strPattern += @"|((\s*)business:(\s*))";
            strPattern += @"|(^mobile(\s*)(\d*)(-*)(\d*)(-*)(\d*)$)";
            strPattern += @"|(^mobile:(\s*)(\d*)(-*)(\d*)(-*)(\d*)$)";
            strPattern += @"|((\s*)cell:(\s*))";
            // Every part of this alternative is optional, so it matches the empty string;
            // IsNoiseEntry("") therefore returns true, as it does for "555-1234".
            strPattern += @"|(^(\d*)(-*)(\d*)(-*)(\d*)(-*)(\d*)$)";
            // Digit runs split by whitespace match here, e.g. "12 345 6789"; the next alternatives
            // also accept dot-separated digits such as "1.2.3".
            strPattern += @"|(^((\d+))(\s*)(\d*)(\s*)(\d*)(\s*)(\d*)$)";
            strPattern += @"|(^(\d*)(\s*)(\d*)(\s*)(\d*)$)";
            strPattern += @"|(^(\d*)(\.*)(\d*)(\.*)(\d*)$)";
            strPattern += @"|(^(\d+)(\.*)(\d*)(\.*)(\d*)(\.*)(\d*)$)";
            strPattern += @"|(^jan(\s*)-(\s*)(\d{2})$)";
            // The month-with-dot forms need exactly four digits after the dot and optional spaces,
            // e.g. "jan. 2004"; the dash forms need two digits, e.g. "jan - 04".
            strPattern += @"|(^jan\.(\s*)(\d{4})$)";
            strPattern += @"|(^feb(\s*)-(\s*)(\d{2})$)";
            strPattern += @"|(^feb\.(\s*)(\d{4})$)";
            strPattern += @"|(^mar(\s*)-(\s*)(\d{2})$)";
            strPattern += @"|(^mar\.(\s*)(\d{4})$)";
            strPattern += @"|(^apr(\s*)-(\s*)(\d{2})$)";
            strPattern += @"|(^apr\.(\s*)(\d{4})$)";
            strPattern += @"|(^may(\s*)-(\s*)(\d{2})$)";
            strPattern += @"|(^may\.(\s*)(\d{4})$)";
            strPattern += @"|(^jun(\s*)-(\s*)(\d{2})$)";
            strPattern += @"|(^jun\.(\s*)(\d{4})$)";
            strPattern += @"|(^jul(\s*)-(\s*)(\d{2})$)";
            strPattern += @"|(^jul\.(\s*)(\d{4})$)";
            strPattern += @"|(^aug(\s*)-(\s*)(\d{2})$)";
            strPattern += @"|(^aug\.(\s*)(\d{4})$)";
            strPattern += @"|(^sep(\s*)-(\s*)(\d{2})$)";
            strPattern += @"|(^sep\.(\s*)(\d{4})$)";
            strPattern += @"|(^oct(\s*)-(\s*)(\d{2})$)";
            strPattern += @"|(^oct\.(\s*)(\d{4})$)";
            strPattern += @"|(^nov(\s*)-(\s*)(\d{2})$)";
            strPattern += @"|(^nov\.(\s*)(\d{4})$)";
            strPattern += @"|(^dec(\s*)-(\s*)(\d{2})$)";
            strPattern += @"|(^dec\.(\s*)(\d{4})$)";
            strPattern += @"|((\s*)fax:(\s*))";
            strPattern += @"|((\s*)address:(\s*))";
            strPattern += @"|(^city:)";
            strPattern += @"|(^state:)";
            strPattern += @"|(^website(\s*):\w+([-.]\w+)*\.\w+([-.]\w+)*$)";
            strPattern += @"|(^(\d{4})(\s*)to(\s*)present$)";
            strPattern += @"|(^(\d{4})(\s*)-(\s*)present$)";
            // Inside the group "(\s*)?" the question mark only makes the whitespace optional, so
            // this alternative matches "2005present" or "2005 present" without a separator.
            strPattern += @"|(^(\d{4})(\s*)?(\s*)present$)";
            strPattern += @"|(^(\d{4})(\s*)to(\s*)current$)";
            strPattern += @"|(^(\d{4})(\s*)-(\s*)current$)";
            // \w{3} accepts any three word characters, not only month names, so "abc 2004" and
            // "abc 04" match too.
            strPattern += @"|(^(\w{3})(\s*)(\d{4})$)";
            strPattern += @"|(^(\w{3})(\s*)(\d{2})$)";
            strPattern += @"|(^(\d{4})(\s*)-(\s*)(\w{3})$)";
            strPattern += @"|(^(\d{4})(\s*)-(\s*)(\d{4})$)";
            strPattern += @"|(^(\w{3})/(\d{4})(\s*)-(\s*)(\w{3})/(\d{4})$)";

            strPattern += @"|(^e(-?)mail:(\s*)\w+([-+.]\w+)*@\w+([-.]\w+)*\.\w+([-.]\w+)*$)";
            // Lines made only of one repeated separator character ('=', '+', '-' or '_') are
            // treated as divider lines.
            strPattern += @"|(^(=+)$)";
            strPattern += @"|(^(\++)$)";
            strPattern += @"|(^(-+)$)";
            strPattern += @"|(^(-+)$)";
            strPattern += @"|(^(_+)$)";
            // The pattern is rebuilt and compiled into a new Regex on every call.
            Regex reg = new Regex(strPattern);
            return (reg.IsMatch(entryText));
        }

        /// <summary>
        /// Saves the resume.
        /// </summary>
        /// <param name="candidateSid">The candidate sid.</param>
        /// <param name="resumePath">The resume path.</param>
        /// <param name="coverletterPath">The coverletter path.</param>
        /// <param name="errorMsg">The error MSG.</param>
        /// <param name="lingo">The lingo.</param>
        /// <returns>bool</returns>
        public static bool SaveResume(int candidateSid,
                                      HtmlInputFile resumePath, HtmlInputFile coverletterPath, out string errorMsg, string lingo, string resumeLanguage)
        {
            // Any exception below leaves this true only until the catch block; files saved and
            // rows inserted before the failure are kept.
            bool result = true;
            errorMsg = "";

            bool hasResume = false;
            bool hasCoverLetter = false;
            string resumeNoExtFileName = string.Empty;
            string resumeExtFileName = string.Empty;
            string coverLetterNoExtFileName = string.Empty;
            string coverLetterExtFileName = string.Empty;
            CandidateUploadResume fun = null;
            CandidateResumeParser parser = null;
            System.Web.SessionState.HttpSessionState Session = null;
            Candidate cand = null;
            try
            {

                fun = new CandidateUploadResume();
                // In both CalcResumeUploadName calls, the first out value names the file written
                // to disk and the second is the value passed to UpdateResume.
                if (resumePath != null && resumePath.PostedFile.InputStream.Length >= 0)
                {
                    if (fun.CalcResumeUploadName(candidateSid, resumePath.PostedFile.FileName, out resumeExtFileName, out resumeNoExtFileName, resumeLanguage))
                    {
                        hasResume = true;
                        resumePath.PostedFile.SaveAs(resumeExtFileName);
                        // The "Upload Resume" step is recorded only when the resume was actually
                        // saved.
                        AdvancedResumeCompletionDBUtil.InsertAdvancedResumeStepInfo(candidateSid, "Upload Resume", true, 0, lingo);
                    }
                }
                if (coverletterPath != null && coverletterPath.PostedFile.InputStream.Length >= 0)
                {
                    // The extension is read before the upload name is computed and decides below
                    // whether a temp copy is made and how the parser reads the file.
                    string fileExt = fun.GetFileExtension(coverletterPath.PostedFile.FileName);
                    if (fun.CalcResumeUploadName(candidateSid, coverletterPath.PostedFile.FileName, out coverLetterNoExtFileName, out coverLetterExtFileName, resumeLanguage))
                    {
                        hasCoverLetter = true;
                        // The cover letter is saved with ".cov" appended to the computed name, so
                        // it is stored apart from the resume file name.
                        coverLetterNoExtFileName += ".cov";
                        coverletterPath.PostedFile.SaveAs(coverLetterNoExtFileName);
						// Comparison is on the lowercased extension, so "PDF" and "Doc" also
						// qualify; other extensions are parsed straight from the saved ".cov"
						// file.
						if (fileExt.ToLower() == "pdf" || fileExt.ToLower() == "doc")
						{
							// copy uploaded cover letter file to another file name
							string brilabexFileName = string.Format("{0}\\{1}scirectemp.{2}",
								System.Configuration.ConfigurationManager.AppSettings["TempFileLocation"],
								candidateSid, fileExt);
							// The temp copy is named
							// "{TempFileLocation}\{candidateSid}scirectemp.{ext}", e.g. candidate
							// 42 with "pdf" gives "...\42scirectemp.pdf"; true lets it overwrite
							// an earlier copy for the same candidate.
							File.Copy(coverLetterNoExtFileName, brilabexFileName, true);
							// set newly created file to coverLetter for parsing
							coverLetterNoExtFileName = brilabexFileName;
						}
                        parser = new CandidateResumeParser();
                        // The parser reads from the temp copy when one was made, otherwise from
                        // the saved cover letter; the returned entry list is not used afterwards.
                        string[] parseEntryList = parser.LoadStreamForReUpload(coverLetterNoExtFileName, fileExt);
                        if (parser != null && parser.DocumentText.Length > 0)
                        {
                            Session = HttpContext.Current.Session;
                            // The candidate is taken from the current HTTP session, so this branch
                            // needs a request context whose session holds a "CANDIDATE" item.
                            cand = (Candidate)BrilaBexSession.GetCandidateItem("CANDIDATE", Session);
                            cand.CoverLetter = parser.DocumentText;
                            // The parsed text is stored as the candidate's cover letter and saved
                            // before the "Cover Letter" step is recorded.
                            CandidateDBUtil.UpdateCandidate(cand);
                            AdvancedResumeCompletionDBUtil.InsertAdvancedResumeStepInfo(candidateSid, "Cover Letter", true, 0, lingo);
                        }
                    }
                }
                // The flags decide which names are recorded: both names, the resume only with an
                // empty cover letter, or the cover letter only with an empty resume; if neither
                // was saved, UpdateResume is not called.
                if (hasCoverLetter && hasResume)
                {
                    CandidateResumeUploadStatusDBUtils.UpdateResume(candidateSid, resumeNoExtFileName, coverLetterExtFileName, resumeLanguage);
                }
                else if (hasResume)
                {
                    CandidateResumeUploadStatusDBUtils.UpdateResume(candidateSid, resumeNoExtFileName, "", resumeLanguage);
                }
                else if (hasCoverLetter)
                {
                    CandidateResumeUploadStatusDBUtils.UpdateResume(candidateSid, "", coverLetterExtFileName, resumeLanguage);
                }
            }
            catch (Exception err)
            {
                // The exception message is returned through errorMsg instead of being rethrown, so
                // callers must check the bool result.
                errorMsg = err.Message;
                result = false;
            }
            return result;
        }
    }
}
