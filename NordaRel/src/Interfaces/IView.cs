/*
 * Lets a presenter hand a finished run's message back for display.
 */
using System;

namespace NordaRel.Interfaces
{
    public interface IView
    {
        IPresenter Presenter { get; set; }

        void ShowResult(String message);
    }
}
