// Stand-in for the UIKit protocol interfaces that a binding's view controller adopts; it implements none of their members.
namespace UIKit
{
	public interface IUIScrollViewDelegate { }
	public interface IUITableViewDataSource { }
}
