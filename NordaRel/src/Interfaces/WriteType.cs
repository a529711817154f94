/*
 * Selects whether TransPresenter writes with WriteOnlyOut or WriteAll.
 */
namespace NordaRel.Interfaces
{
    public enum WriteType
    {
        OnlyOutput,
        All
    }
}
