// Plain stand-in of the GIS host's stdole types, written from the project's callers
// (the desktop interop part, 005): only the members its wrappers implement or call.
namespace stdole
{
    public interface IPicture { }
}
