/*
 * Exposes three read-only ResReward values: an override flag plus current and next page numbers.
 */
using System.Web;
using System.Web.SessionState;

namespace BrilaBex.Interfaces
{
	public interface INavMenu
	{        
        bool ResReward_Override
        {
            get;
        }
        int ResReward_CurrPage
        {
            get;
        }
        int ResReward_NextPage
        {
            get; 
        }
	}
}
