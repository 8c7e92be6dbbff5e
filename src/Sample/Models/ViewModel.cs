namespace Sample.Models
{
	using System.Web;
	using Infragistics.Web.Mvc;
		
	///<summary>
	///ViewModel class containing two GridModels
	///</summary>
	public class ViewModel
	{
		///<summary>
		///GridModel
		///</summary>
		public GridModel Grid
		{
			// Holds the first grid; nothing here sets it, so it stays null until a controller
			// assigns it.
			get;
			set;
		}

		///<summary>
		///GridModel
		///</summary>
		public GridModel Grid1
		{
			get;
			set;
		}
	}

}
