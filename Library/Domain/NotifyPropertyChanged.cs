using System;
using System.ComponentModel;
using System.Linq.Expressions;
using System.Collections.Generic;

namespace Welberex.ElroLio.Library.Domain
{
    /// <summary>
    /// Represents an object that implements the <see cref="INotifyPropertyChanged"/> 
    /// interface and provides the infrastructure for raising the <see cref="INotifyPropertyChanged.PropertyChanged"/> event.
    /// </summary>
    /// <remarks>
    /// The name of the property that raised the event must be provided by the <see cref="RaisePropertyChanged{T}"/> method.
    /// The derived class can by-pass this requirement all together by raising the event manually through the 
    /// <see cref="OnPropertyChanged"/> method and providing the appropriate property name.
    /// </remarks>
    public abstract class NotifyPropertyChanged : INotifyPropertyChanged
    {
        private PropertyChangedEventHandler m_propertyChanged;

        /// <summary>
        /// Raised when a property on this object has a new value
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged
        {
            add
            {
                PropertyChangedEventHandler previous;
                PropertyChangedEventHandler current = m_propertyChanged;
                do
                {
                    previous = current;
                    PropertyChangedEventHandler combined = Delegate.Combine( previous, value ) as PropertyChangedEventHandler;
                    current = System.Threading.Interlocked.CompareExchange( ref m_propertyChanged, combined, previous );
                } while ( current != previous );
            }
            remove
            {
                PropertyChangedEventHandler previous;
                PropertyChangedEventHandler current = m_propertyChanged;
                do
                {
                    previous = current;
                    PropertyChangedEventHandler reduced = Delegate.Remove( previous, value ) as PropertyChangedEventHandler;
                    current = System.Threading.Interlocked.CompareExchange( ref m_propertyChanged, reduced, previous );
                } while ( current != previous );
            }
        }
        
        /// <summary>
        /// Raises the <see cref="PropertyChanged"/> event.
        ///
        /// This method provides a mechanism for raising the PropertyChanged event without having
        /// to write a string for a property name. The property name is pulled from the expression
        /// that is passed.
        /// </summary>
        /// <typeparam name="T">The type of the value of the property that has changed</typeparam>
        /// <param name="propertyExpression">An expression referencing the property that has changed</param>
        protected void RaisePropertyChanged<T>( Expression<Func<T>> propertyExpression )
        {
            if ( propertyExpression.Body.NodeType == ExpressionType.MemberAccess )
            {
                var memberExpression = propertyExpression.Body as MemberExpression;

                if ( memberExpression != null )
                {
                    string propertyName = memberExpression.Member.Name;
                    OnPropertyChanged( propertyName );
                }
            }
        }

        protected void OnPropertyChanged( string propertyName )
        {
            PropertyChangedEventHandler eventHandler = m_propertyChanged;
            if ( eventHandler != null )
            {
                eventHandler( this, new PropertyChangedEventArgs( propertyName ) );
            }
        }
    }

}
