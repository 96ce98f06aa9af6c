using System.Collections.Generic;
using Welberex.ElroLio.Library.Domain;
using Xunit;

namespace Welberex.ElroLio.Tests
{
    public class PropertyChangedHandlerTests
    {
        class Page : NotifyPropertyChanged
        {
            public bool First { get; set; }
            public bool Second { get; set; }
            public void ChangeFirst() { RaisePropertyChanged(() => First); }
            public void ChangeSecond() { RaisePropertyChanged(() => Second); }
        }

        [Fact]
        public void OnlyTheCallbackOfTheChangedPropertyRuns()
        {
            var page = new Page();
            var calls = new List<string>();
            var handler = new PropertyChangedHandler(page);
            handler.RegisterHandler(() => page.First, sender => calls.Add("First"));

            page.ChangeSecond();
            Assert.Empty(calls);

            page.ChangeFirst();
            Assert.Equal(new[] { "First" }, calls);
        }
    }
}
