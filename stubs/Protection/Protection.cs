// Stand-in for the shipped build's protection runtime. The shipped assemblies call PriviZo.Startup()
// from their static constructors; this source hides nothing, so the stand-in has nothing to do.
// Both classes exist so that the name binds in the DalneVik.* and in the PriviZo.* namespaces.
namespace DalneVik
{
    public static class PriviZo
    {
        public static void Startup()
        {
        }
    }
}

namespace PriviZo
{
    public static class PriviZo
    {
        public static void Startup()
        {
        }
    }
}
