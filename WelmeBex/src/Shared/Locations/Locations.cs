// The namespace the notification helper imports; its types come with the code that uses them.
namespace WelmeBex.Shared.Locations
{
}
