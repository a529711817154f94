/*
 * Callback shape that takes a single untyped parameters object.
 */
namespace NordaRel.TransEventArgs
{
    public delegate void Bind(object parameters);
}
