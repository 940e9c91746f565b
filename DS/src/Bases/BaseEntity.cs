using System.Web;

namespace DS.Bases
{
	/// <summary>
	/// A null Id means no id is set. The explicit backing field follows the note below.
	/// </summary>
	public abstract class BaseEntity
	{
		//not using shortcut because of EditorForModel; templates
		private int? id;
		public int? Id { 
			get{return id;}
			set{id = value;}
		}
	}
}
