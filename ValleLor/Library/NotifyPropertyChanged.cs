/*
 * Base class for bindable objects. It keeps its own PropertyChanged delegate, updates it with
 * lock-free compare-and-swap, and lets subclasses raise the event either by name or with a lambda
 * that names the property.
 */
using System;
using System.ComponentModel;
using System.Linq.Expressions;
using System.Threading;

namespace ValleLor.Library
{
    /// <summary>
    /// Define the main class to take care of synchronizing property values across the application.
    /// </summary>
    public abstract class NotifyPropertyChanged : INotifyPropertyChanged
    {
        /// <summary>
        /// Single backing delegate for the event; delegates are immutable, so it is only ever
        /// replaced whole.
        /// </summary>
        private PropertyChangedEventHandler m_propertyChanged;

        /// <summary>
        /// Hook into the PropertyChanged event.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged
        {
            add
            {
                // Use an old value holder, and an interlocked compare and exchange.
                // This provides some level of concurrency, and makes sure the the event is thread safe.
                PropertyChangedEventHandler oldHandler;
                PropertyChangedEventHandler currentHandler = m_propertyChanged;
                do
                {
                    oldHandler = currentHandler;
                    PropertyChangedEventHandler newHandler = (PropertyChangedEventHandler)Delegate.Combine(oldHandler, value);
                    // CompareExchange stores newHandler only if the field still equals oldHandler,
                    // and it returns what it found. If another thread changed the field in the
                    // meantime, the loop retries with that newer value.
                    currentHandler = Interlocked.CompareExchange(ref m_propertyChanged, newHandler, oldHandler);
                } while (currentHandler != oldHandler);
            }
            remove
            {
                PropertyChangedEventHandler oldHandler;
                PropertyChangedEventHandler currentHandler = m_propertyChanged;
                do
                {
                    oldHandler = currentHandler;
                    // Delegate.Remove returns the list unchanged when value is not subscribed, and
                    // null once the last handler is gone, which OnPropertyChanged treats as no
                    // listeners.
                    PropertyChangedEventHandler newHandler = (PropertyChangedEventHandler)Delegate.Remove(oldHandler, value);
                    currentHandler = Interlocked.CompareExchange(ref m_propertyChanged, newHandler, oldHandler);
                } while (currentHandler != oldHandler);
            }
        }

        /// <summary>
        /// Used to notify the binding controls that a values changed.
        /// </summary>
        /// <typeparam name="T">Value</typeparam>
        /// <param name="propertyExpression">Lambda expression including the name of the variable effected.</param>
        protected void RaisePropertyChanged<T>(Expression<Func<T>> propertyExpression)
        {
            // Try to convert the expression to a member expression.
            if (propertyExpression.Body.NodeType == ExpressionType.MemberAccess)
            {
                // Get the member expression for several methods.
                MemberExpression memberExpression = propertyExpression.Body as MemberExpression;

                // Get the name of the property
                if (memberExpression != null)
                {
                    // For () => Is1FSelectOn the member is that property, so the name sent is
                    // "Is1FSelectOn"; a lambda whose body is not a member access raises nothing.
                    string propertyName = memberExpression.Member.Name;
                    this.OnPropertyChanged(propertyName);
                }
            }
        }

        /// <summary>
        /// Notify the binding controls that their data or property value should be updated.
        /// </summary>
        /// <param name="propertyName">Name of the property to be updated.</param>
        protected void OnPropertyChanged(string propertyName)
        {
            // Copying the field first means a handler removed on another thread between the null
            // check and the call cannot cause a null invoke.
            PropertyChangedEventHandler propertyChanged = m_propertyChanged;
            if (propertyChanged != null)
            {
                propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
