namespace A
{
	using System.Windows.Forms;

	/// <summary>
	/// base of the library's hostable views
	/// </summary>
	public abstract class WL: UserControl
	{
		/// <summary>
		/// list or refresh the view
		/// </summary>
		public abstract void KJ();

		/// <summary>
		/// move back; the base has nothing to move back from
		/// </summary>
		public virtual void JJ()
		{
		}
	}
}
