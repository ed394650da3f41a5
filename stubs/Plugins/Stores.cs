// Stand-in for the store plugin's namespace, which StoreScript imports; nothing in it is used.
namespace Stores
{
}
