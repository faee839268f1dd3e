/*
 * Declares an internal class whose only constructor is private.
 */
namespace ESRI.Production.Reviewer.RevCore.RevInterfaces
{
    internal class Dummy
    {
        private Dummy()
        {
        }
    }
}
