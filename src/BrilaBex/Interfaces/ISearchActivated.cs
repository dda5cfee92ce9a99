/*
 * Exposes one read-only IsSearchActivated flag for implementing types to report.
 */
using System.Web;
using System.Web.SessionState;
using System.Web.UI;

namespace BrilaBex.Interfaces
{
   public interface ISearchActivated
   {
       bool IsSearchActivated 
       {
           get;
       }
   }

   

}
