/*
 * Declares an empty public class with no members.
 */
namespace SelbeRia.WPF.NET46
{
    public class EmptyMarker
    {

    }
}
