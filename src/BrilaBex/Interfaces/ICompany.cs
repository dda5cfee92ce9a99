using System.Web;
using System.Web.SessionState;
using System.Collections;

namespace BrilaBex.Interfaces
{
	/// <summary>
	/// Contract for company user controls that list entities by position and delete or fetch them
	/// by primary key.
	/// </summary>
	public interface ICompany
	{        

		/// <summary>
		/// Deletes the entities from the DB.
		/// </summary>
		/// <param name="iPrimaryKey">The primary key.</param>
		void DeleteEntity(int iPrimaryKey);

		/// <summary>
		/// Retrives an entity from the DB.
		/// </summary>
		ArrayList RetriveEntityByPositionId(int iPositionSid, string lingo);

		/// <summary>
		/// Retrieve an entity based on the primary key. This data will be used by a master-detail pattern.
		/// </summary>
		/// <param name="iPrimaryKey">the primary key.</param>
		/// <returns>The business entity.</returns>
		Brilabex.Admin.Biz.Entity.BaseBusinessObject RetrieveEntityByPrimary(int iPrimaryKey);		
		
	}
}
