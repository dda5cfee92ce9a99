using System.Web;
using System.Web.SessionState;
using System.Collections;

namespace BrilaBex.Interfaces
{
	/// <summary>
	/// Contract for candidate user controls that move one business entity between the screen and
	/// the database. Each call takes the language code as lingo.
	/// </summary>
	public interface ICandidate
	{        

		/// <summary>
		/// Populate the the grid depending on the query result.
		/// </summary>
		/// <param name="objBusinessObject">Business entity with populated data from the database.</param>
		void BuildGUIFromEntity(Brilabex.Admin.Biz.Entity.BaseBusinessObject objBusinessObject, string lingo);

		/// <summary>
		/// Copies data from user interface into business object.
		/// </summary>
		/// <param name="objBusinessObject">Business object to hold data from user interface.</param>
		void BuildEntityFromGUI(Brilabex.Admin.Biz.Entity.BaseBusinessObject objBusinessObject, string lingo);

		/// <summary>
		/// Creates an entity based to the DB.
		/// </summary>
		void CreateEntity(Brilabex.Admin.Biz.Entity.BaseBusinessObject objBusinessObject, string lingo);
		
		/// <summary>
		/// Updates an entity to the DB.
		/// </summary>
		/// <param name="objBusinessObject">Business entity with populated data from the database.</param>
		void UpdateEntity(Brilabex.Admin.Biz.Entity.BaseBusinessObject objBusinessObject, string lingo);

		/// <summary>
		/// Deletes the entities from the DB.
		/// </summary>
		/// <param name="iPrimaryKey">The primary key.</param>
		void DeleteEntity(int iPrimaryKey);

		/// <summary>
		/// Retrives an entity from the DB.
		/// </summary>
		ArrayList RetriveEntityByCandidateId(int iCandidateSid, string lingo);

		/// <summary>
		/// Retrieve an entity based on the primary key. This data will be used by a master-detail pattern.
		/// </summary>
		/// <param name="iPrimaryKey">the primary key.</param>
		/// <returns>The business entity.</returns>
		Brilabex.Admin.Biz.Entity.BaseBusinessObject RetrieveEntityByPrimary(int iPrimaryKey, string lingo);		
		
	}
}
