// Stand-in for the maker's WPF controls library Ac.WpfControls, which is not served: only the
// preloader creates this control, so it is a plain class here.
namespace Ac.WpfControls
{
    public class IntegerUpDown
    {
    }
}
