/*
 * Routes the PropertyChanged notifications of one object to callbacks for each property: the
 * constructor subscribes, RegisterHandler files a callback under a member name, and each
 * notification calls the matching callback with the sender.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.ComponentModel;

namespace Welberex.ElroLio.Library.Domain
{
    public class PropertyChangedHandler   
    {
        private readonly Dictionary<string, Action<object>> m_handlers = new Dictionary<string, Action<object>>();

        public PropertyChangedHandler(INotifyPropertyChanged obj)
        {
            obj.PropertyChanged += OnPropertyChanged;
        }

        private void OnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // A null name, like an empty one, stands for all properties and runs no callback.
            if (e.PropertyName != null && m_handlers.ContainsKey(e.PropertyName))
            {
                m_handlers[e.PropertyName](sender);
            }
        }

        public void RegisterHandler<T>(Expression<Func<T>> propertyExpression, Action<object> handler)
        {
            var memberExpression = propertyExpression.Body as MemberExpression;
            if (memberExpression != null)
            {
                var propertyName = (memberExpression.Member).Name; 
                // Example: () => vm.Title registers under "Title"; a second registration for a
                // name replaces the first, and a body that is not a member access registers
                // nothing.
                m_handlers[propertyName] = handler;
            }
        }
    }
}
