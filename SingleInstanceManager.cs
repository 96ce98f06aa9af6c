using Microsoft.VisualBasic.ApplicationServices;

namespace Welberex.ElroLio
{
    public class SingleInstanceManager : WindowsFormsApplicationBase
    {
        private App m_application;

        public SingleInstanceManager()
        {
            IsSingleInstance = true;
        }

        protected override bool OnStartup(StartupEventArgs eventArgs)
        {
            m_application = new App();
            m_application.Run();

            // Return false to exit the application, since a splash screen is not being shown
            // and we don't need this method anymore.
            return false;
        }

        protected override void OnStartupNextInstance(StartupNextInstanceEventArgs eventArgs)
        {
            base.OnStartupNextInstance(eventArgs);
            m_application.Activate();
        }
    }
}
