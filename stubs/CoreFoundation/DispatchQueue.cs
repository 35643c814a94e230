// Stand-in for CoreFoundation, which the binding imports; nothing of it is called yet.
namespace CoreFoundation
{
	public class DispatchQueue { }
}
