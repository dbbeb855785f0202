/*
 * Declares a delegate type that takes one string argument and returns nothing.
 */
namespace TALVENO.MODEL
{
    public delegate void ChangeMsgEvent(string MSG);
}
