using System;
using System.Collections;
using Brilabex.Admin.Biz.Entity;
using BrilaBex.DBUtils;
using System.Web;

namespace BrilaBex.CommonClasses
{
    /// <summary>
    /// Retrieves the candidate entities and stores them directly in the session.
    /// </summary>
    public class RetrieveCandidateInfo
    {
        private System.Web.SessionState.HttpSessionState Session;
        /// <summary>
        /// The session is kept for the object's lifetime and every Get/SetCandidateItem call uses
        /// it, so create the object per request with that request's session.
        /// </summary>
        public RetrieveCandidateInfo(System.Web.SessionState.HttpSessionState session)
        {
            Session = session;
        }

        /// <summary>
        /// Represents To Retrieve all the candidate Details information.
        /// <param name="candidateSid"> Candidate ID</param>
        /// <param name="lingo">Identifies in which language the page is visible</param>
        /// </summary>
        public void retrieveCandidate(int candidateSid, string lingo)
        {
            Candidate candidate = null;
            // A non-positive id means "use the candidate already in session". A missing
            // CANDIDATE_SID converts to 0, because Convert.ToInt32(null) returns 0, and the lookup
            // then runs with 0.
            if (candidateSid <= 0)
            {
                candidateSid = Convert.ToInt32(BrilaBexCommonSession.BrilaBexSession.GetCandidateItem("CANDIDATE_SID", Session));
            }
            try
            {
                candidate = CandidateDBUtil.RetrieveCandidateFull(candidateSid, lingo);
                BrilaBexCommonSession.BrilaBexSession.SetCandidateItem("CANDIDATE", Session, candidate);
                // candidate.status is read directly, so a null result throws here after CANDIDATE
                // has already been stored as null.
                BrilaBexCommonSession.BrilaBexSession.SetCandidateItem("PUBLISH_POSITION", Session, candidate.status);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Represents To retrieve Candidate Dialects from the candidate information.
        /// <param name="candidateSid"> Candidate ID</param>
        /// <param name="lingo">Identifies in which language the page is visible</param>
        /// </summary>
        public void retrieveCandiateDialects(int candidateSid, string lingo)
        {
            ArrayList dialects = null;
            try
            {
                dialects = CandidateDBUtil.RetrieveCandidateDialects(candidateSid, lingo);
                BrilaBexCommonSession.BrilaBexSession.SetCandidateItem("CANDIDATE_DIALECTS", Session, dialects);

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Represents To retrieve Candidate Qualification Details from the candidate information.
        /// <param name="candidateSid"> Candidate ID</param>
        /// <param name="lingo">Identifies in which language the page is visible</param>
        /// </summary>
        public void retrieveCandidateQualification(int candidateSid, string lingo)
        {
            ArrayList qualificationList = null;
            try
            {
                qualificationList = CandidateDBUtil.RetrieveCandidateQualificationFull(candidateSid, lingo);
                BrilaBexCommonSession.BrilaBexSession.SetCandidateItem("CANDIDATE_QUALIFICATION_LIST", Session, qualificationList);

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Represents To retrieve Candidate Referece
        /// <param name="candidateSid"> Candidate ID</param>
        /// <param name="lingo">Identifies in which language the page is visible</param>
        /// </summary>
        public void retrieveCandidateReferences(int candidateSid, string lingo)
        {
            ArrayList referenceList = null;
            try
            {
                referenceList = CandidateDBUtil.RetrieveCandidateReferences(candidateSid, lingo);
                BrilaBexCommonSession.BrilaBexSession.SetCandidateItem("CANDIDATE_REFERENCES_LIST", Session, referenceList);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Represents To retrieve Candidate Compensation Details from the candidate information.        
        /// <param name="candidateSid"> Candidate ID</param>
        /// <param name="lingo">Identifies in which language the page is visible</param>
        /// </summary>
        public void retrieveCandidateCompensation(int candidateSid, string lingo)
        {
            CandidateCompensation compensation = null;
            try
            {
                compensation = CandidateDBUtil.RetrieveCandidateCompensationFull(candidateSid, lingo);
                BrilaBexCommonSession.BrilaBexSession.SetCandidateItem("CANDIDATE_COMPENSATION", Session, compensation);

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Represents To retrieve Candidate Personality Strength
        /// <param name="candidateSid"> Candidate ID</param>
        /// <param name="lingo">Identifies in which language the page is visible</param>
        /// </summary>
       public void retrieveCandidatePersonalityStrengths(int candidateSid, string lingo)
        {
            ArrayList personalityStrengths = null;
            try
            {
                personalityStrengths = CandidateDBUtil.RetrieveCandidatePersonality(candidateSid, lingo);
                BrilaBexCommonSession.BrilaBexSession.SetCandidateItem("CANDIDATE_PERSONALITY", Session, personalityStrengths);

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }        
        /// <summary>
        /// Represents To retrieve Candidate Achievements Summary
        /// <param name="candidateSid"> Candidate ID</param>
        /// <param name="lingo">Identifies in which language the page is visible</param>
        /// </summary>
       public void retrieveCandidateAchivementsSummary(int candidateSid, string lingo)
        {
            ArrayList qualificationList = null;
            try
            {
                qualificationList = CandidateDBUtil.RetrieveCandidateAchievementsSummary(candidateSid, lingo);
                BrilaBexCommonSession.BrilaBexSession.SetCandidateItem("CANDIDATE_ACHIEVEMENTS_SUMMARY", Session, qualificationList);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Represents To retrieve Candidate Professional Experience
        /// <param name="candidateSid"> Candidate ID</param>
        /// <param name="lingo">Identifies in which language the page is visible</param>
        /// </summary>
       public void retrieveCandidateProExp(int candidateSid, string lingo)
        {
            ArrayList resultList = null;
            try
            {  
                resultList = CandidateDBUtil.RetrieveCandidateProExperienceFull(candidateSid, lingo);
                BrilaBexCommonSession.BrilaBexSession.SetCandidateItem("CANDIDATE_PROF_EXPERIENCE_FULL", Session, resultList);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Represents To retrieve all the Candidate Information.
        /// Calls all the seperate functions to create a full candidate entity
        /// <param name="candidateSid"> Candidate ID</param>
        /// <param name="lingo">Identifies in which language the page is visible</param>
        /// </summary>
        public void retrieveAllCandidateInfo(int intCandidateSid, string lingo)
        {
            // The session fallback is resolved once here because only retrieveCandidate repeats
            // it; the other helpers use whatever id they are given.
            if (intCandidateSid <= 0)
            {
                intCandidateSid = Convert.ToInt32(BrilaBexCommonSession.BrilaBexSession.GetCandidateItem("CANDIDATE_SID", Session));
            }
            try
            {
                // Steps run in order and stop at the first exception. Keys from earlier steps are
                // then updated while later keys still hold whatever they held before. Dialects and
                // other winning attributes are not loaded here.
                retrieveCandidate(intCandidateSid, lingo);
                retrieveCandidateAchivementsSummary(intCandidateSid, lingo);
                retrieveCandidateCompensation(intCandidateSid, lingo);
                retrieveCandidatePersonalityStrengths(intCandidateSid, lingo);
                retrieveCandidateProExp(intCandidateSid, lingo);
                retrieveCandidateQualification(intCandidateSid, lingo);
                retrieveCandidateReferences(intCandidateSid, lingo);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Represents To retrieve otherwinning Attributes
        /// </summary>
        /// <param name="candidateSid"></param>
        public void RetrieveCandidateOtherWinningAttributes(int candidateSid)
        {
            try
            {
                // Unlike the other loaders, this one takes no language and reads through
                // PositionFiltersDBUtil.
                ArrayList resultList = PositionFiltersDBUtil.RetrieveCandidateOtherWinningAttribs(candidateSid);
                BrilaBexCommonSession.BrilaBexSession.SetCandidateItem("CANDIDATE_OTHER_WINNING_ATTRIBUTES", Session, resultList);
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }
        /// <summary>
        /// Returns -1 only when reading or converting the session value throws, for example on a
        /// non-numeric string. A missing key gives 0, not -1.
        /// </summary>
        public int RetrieveCandidateSid()
        { 
        int intCandidateSid=-1;
            try
            {
                intCandidateSid=Convert.ToInt32(BrilaBexCommonSession.BrilaBexSession.GetCandidateItem("CANDIDATE_SID", Session));
            }
            catch(ArgumentNullException argNull)
            {
                ErrorHandler.HandleError(argNull);
            }
            catch (OverflowException oflow)
            {
                ErrorHandler.HandleError(oflow);
            }
            catch(Exception ex)
            {
                ErrorHandler.HandleError(ex);
            }
            return intCandidateSid;
        }
    }

}
