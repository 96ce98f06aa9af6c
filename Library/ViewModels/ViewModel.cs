/*
 * Abstract base for view models, inheriting change notification and adding no members.
 */
using System.Linq.Expressions;
using Welberex.ElroLio.Library.Domain;

namespace Welberex.ElroLio.Library.ViewModels
{
    public abstract class ViewModel : NotifyPropertyChanged
    {

    }
}
