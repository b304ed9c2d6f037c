namespace Galrinia.Train.UI
{
    /// <summary>
    /// A call with one argument, for Control.Invoke.
    /// </summary>
    public delegate void CommonHandler(object obj);
}
