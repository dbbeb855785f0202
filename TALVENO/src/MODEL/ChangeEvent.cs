/*
 * Declares a delegate type that takes no arguments and returns nothing.
 */
namespace TALVENO.MODEL
{
    public delegate void ChangeEvent();
}
