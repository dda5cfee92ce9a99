using System;
using System.Collections;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using Brilabex.Admin.Biz.Entity;

namespace	BrilaBex.CommonClasses
{
	/// <summary>
	/// Summary description for BrilaBexCommonSession.
	/// </summary>
	public class BrilaBexCommonSession : Page
	{
		/// <summary>
		/// Shared instance handed out by BrilaBexSession. It keeps no data of its own: every method
		/// reads or writes HttpContext.Current.Session, so each caller sees only its own request's
		/// session.
		/// </summary>
		static BrilaBexCommonSession objSession;
		
		public BrilaBexCommonSession()
		{
		}

		public static BrilaBexCommonSession BrilaBexSession
		{
			get
			{
				// Created on first access. Because the instance holds no fields, any instance
				// behaves the same.
				if(objSession == null)
					objSession = new BrilaBexCommonSession();

				return objSession;
			}			
		}
		
		//Adding this overloaded method to ensure no session breaks.
		public object GetCandidateItem(string key){
			// Reads the top-level session entry, not the CANDIDATE_CACHE table used by the
			// two-argument overload.
			object value = HttpContext.Current.Session[key];
			// CANDIDATE_SID alone falls back to CandidateLogined, so either login marker yields
			// the candidate id.
			if (key == "CANDIDATE_SID" && value == null) {
				value = HttpContext.Current.Session["CandidateLogined"];
			}
			return value;
		}

		//Caching the session items on the company side
		public void SetCompanyItem(string key,System.Web.SessionState.HttpSessionState session,object objToCache)
		{
			Hashtable hstToCache = null;
			// All company items live in one Hashtable stored under COMPANY_CACHE. It is created
			// and stored on the first set, and later calls change that same table in place.
			hstToCache = (Hashtable)HttpContext.Current.Session["COMPANY_CACHE"];
			if(hstToCache == null)
			{
				hstToCache = new Hashtable();
				HttpContext.Current.Session["COMPANY_CACHE"] = hstToCache;
			}
			hstToCache[key] = objToCache;
			// Storing a POSITION also copies its positionName into a plain session entry. A null
			// position leaves the earlier name in place.
			if (key == "POSITION") {
				Position objPosition = (Position)objToCache;
				if (null != objPosition) {
					HttpContext.Current.Session["CURRENT_JOB_POSITION_NAME"] = objPosition.positionName;
				}				
			}
		}

		//Getting the session item from the company side
		public object GetCompanyItem(string key,System.Web.SessionState.HttpSessionState session)
		{
			Hashtable hstToCache = null;
			hstToCache = (Hashtable)HttpContext.Current.Session["COMPANY_CACHE"];
			// With no table yet, an empty one is used only for this lookup and is not stored, so
			// the get returns null without creating session state.
			if(hstToCache == null)
				hstToCache = new Hashtable();	

			return hstToCache[key];
		}

		public void RemoveCompanyCache(System.Web.SessionState.HttpSessionState session)
		{
			HttpContext.Current.Session.Remove("COMPANY_CACHE");
		}

		//Remvoing a session item from the company side
		public void RemoveCompanyItem(string key,System.Web.SessionState.HttpSessionState session)
		{
			Hashtable hstToCache = null;
			hstToCache = (Hashtable)HttpContext.Current.Session["COMPANY_CACHE"];
			// With no table, removing is a no-op and nothing is stored.
			if(hstToCache == null)
				hstToCache = new Hashtable();	

			hstToCache.Remove(key);
		}

		//Caching the session items on the candidate side
		public void SetCandidateItem(string key,System.Web.SessionState.HttpSessionState session,object objToCache)
		{
			Hashtable hstToCache = null;
			hstToCache = (Hashtable)HttpContext.Current.Session["CANDIDATE_CACHE"];
			if(hstToCache == null)
			{
				hstToCache = new Hashtable();
				HttpContext.Current.Session["CANDIDATE_CACHE"] = hstToCache;
			}
			hstToCache[key] = objToCache;
		}

		//Getting the session item from the candidate side
		public object GetCandidateItem(string key,System.Web.SessionState.HttpSessionState session)
		{
			Hashtable hstToCache = null;
			hstToCache = (Hashtable)HttpContext.Current.Session["CANDIDATE_CACHE"];
			if(hstToCache == null)
				hstToCache = new Hashtable();	

			// If the cache has no CANDIDATE_SID, the CandidateLogined entry is returned instead.
			if (key == "CANDIDATE_SID" && hstToCache[key] == null) {
				return HttpContext.Current.Session["CandidateLogined"];
			} else {
				return hstToCache[key];
			}
		}
		
		public void RemoveCandidateCache(System.Web.SessionState.HttpSessionState session)
		{
			HttpContext.Current.Session.Remove("CANDIDATE_CACHE");
		}

		//Remvoing a session item from the candidate side
		public void RemoveCandidateItem(string key,System.Web.SessionState.HttpSessionState session)
		{
			Hashtable hstToCache = null;
			hstToCache = (Hashtable)HttpContext.Current.Session["CANDIDATE_CACHE"];
			if(hstToCache == null)
				hstToCache = new Hashtable();	

			hstToCache.Remove(key);
		}

		public string GetRTPSession()
		{
			string rtp = "";
			
			// CANDIDATE_RTP wins over RTP_NAME. With neither set, the result is an empty string.
			if (HttpContext.Current.Session["CANDIDATE_RTP"] != null)
				rtp = HttpContext.Current.Session["CANDIDATE_RTP"].ToString();
			else if (HttpContext.Current.Session["RTP_NAME"] != null)
				rtp = HttpContext.Current.Session["RTP_NAME"].ToString();

			return rtp;
		}

		/// <summary>
		/// Storing RTP 
		/// </summary>
		/// <returns></returns>
		public string GetCandidateRTPSession()
		{
			string rtp = "";
			
			if (HttpContext.Current.Session["CANDIDATE_RTP"] != null)
				rtp = HttpContext.Current.Session["CANDIDATE_RTP"].ToString();

			return rtp;
		}
		
		/// <summary>
		/// Storing RTP From Query String.
		/// 
		/// Sometimes, we need to capture RTP event user paste the URL into a new browser.
		/// </summary>
		/// <returns></returns>
		public string GetRTPNameSession()
		{
			string rtp = "";

			if (HttpContext.Current.Session["RTP_NAME"] != null)
				rtp = HttpContext.Current.Session["RTP_NAME"].ToString();

			return rtp;
		}
	}
}
