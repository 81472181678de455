// Stand-in for Boo's runtime (Boo.Lang.Runtime): the scripts import the namespace and call nothing in it.
namespace Boo.Lang.Runtime
{
    public static class RuntimeServices
    {
    }
}
