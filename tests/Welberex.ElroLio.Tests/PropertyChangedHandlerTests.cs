/*
 * Tests two PropertyChangedHandler classes, one in this program's library and one in ValleLor's,
 * each running callbacks registered per property by a lambda that names it. Both must skip
 * callbacks for other properties and for a change raised with a null name.
 */
using System.Collections.Generic;
using Welberex.ElroLio.Library.Domain;
using Xunit;

namespace Welberex.ElroLio.Tests
{
    public class PropertyChangedHandlerTests
    {
        /// <summary>
        /// Raises changes either by a property expression or with a null name, which under
        /// INotifyPropertyChanged means every property changed.
        /// </summary>
        class Page : NotifyPropertyChanged
        {
            public bool First { get; set; }
            public bool Second { get; set; }
            public void ChangeFirst() { RaisePropertyChanged(() => First); }
            public void ChangeSecond() { RaisePropertyChanged(() => Second); }
            public void ChangeAll() { OnPropertyChanged(null); }
        }

        /// <summary>
        /// Built on ValleLor's base, whose handler takes callbacks with sender and event arguments.
        /// </summary>
        class GesturePage : ValleLor.Library.NotifyPropertyChanged
        {
            public bool First { get; set; }
            public void ChangeAll() { OnPropertyChanged(null); }
        }

        [Fact]
        public void OnlyTheCallbackOfTheChangedPropertyRuns()
        {
            var page = new Page();
            var calls = new List<string>();
            var handler = new PropertyChangedHandler(page);
            handler.RegisterHandler(() => page.First, sender => calls.Add("First"));

            page.ChangeSecond();
            // Second has no callback registered, so nothing runs.
            Assert.Empty(calls);

            page.ChangeFirst();
            // Only the callback for First runs, once.
            Assert.Equal(new[] { "First" }, calls);
        }

        [Fact]
        public void AllPropertiesChangedWithANullNameRunsNoCallback()
        {
            var page = new Page();
            var calls = new List<string>();
            new PropertyChangedHandler(page).RegisterHandler(() => page.First, sender => calls.Add("First"));
            // The null-name change runs no registered callback in this handler.
            page.ChangeAll();

            var gesturePage = new GesturePage();
            new ValleLor.Library.PropertyChangedHandler(gesturePage).RegisterHandler(() => gesturePage.First, (sender, e) => calls.Add("First"));
            // Nor in ValleLor's handler, so code that signals every property with a null name
            // cannot rely on these callbacks.
            gesturePage.ChangeAll();

            Assert.Empty(calls);
        }
    }
}
