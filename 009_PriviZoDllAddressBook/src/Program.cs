/*
 * Calls PriviZo.Startup from Program's static constructor, which runs at most once per application
 * domain.
 */
namespace PriviZo.Dll.AddressBook
{
    static class Program
    {
        static Program()
        {
            PriviZo.Startup();
        }
    }
}
