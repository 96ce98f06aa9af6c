/*
 * Routes PropertyChanged events from one source object to callbacks for single properties. The
 * constructor subscribes once, and RegisterHandler stores a callback under the property name it
 * reads from a lambda such as () => Prop. Each event then runs only the callback stored for that
 * name.
 */
using System;
using System.Linq.Expressions;
using System.Collections.Generic;
using System.ComponentModel;

namespace ValleLor.Library
{
    public class PropertyChangedHandler
    {
        private readonly Dictionary<string, Action<object, PropertyChangedEventArgs>> m_handlers =
            new Dictionary<string, Action<object, PropertyChangedEventArgs>>();

        public PropertyChangedHandler(INotifyPropertyChanged obj)
        {
            obj.PropertyChanged += OnPropertyChanged;
        }

        private void OnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // A null name, like an empty one, stands for all properties and runs no callback.
            if (e.PropertyName != null && m_handlers.ContainsKey(e.PropertyName))
            {
                m_handlers[e.PropertyName].Invoke(sender, e);
            }
        }

        public void RegisterHandler<T>(Expression<Func<T>> propertyExpression, Action<object, PropertyChangedEventArgs> handler)
        {
            var memberExpression = propertyExpression.Body as MemberExpression;
            if (memberExpression != null)
            {
                string name = memberExpression.Member.Name;
                // The indexer assignment means registering the same name twice replaces the
                // earlier callback; it does not throw.
                m_handlers[name] = handler;
            }
        }
    }
}
