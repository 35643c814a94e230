/*
 * Contract for items that report whether they can be deleted and can delete themselves.
 */
namespace WelmeBex.Mobile.Applications
{
	public interface IDeletable
	{
		bool Delete();
		
		bool CanDelete
		{
			get;
		}
	}
}
