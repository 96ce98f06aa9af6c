using System;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows;
using System.Windows.Controls;
using System.IO;

namespace Welberex.ElroLio.Library.Utility.Transitions
{
    //  To optimize performance ,pre-cache new content into an image ,and switch to new content right after transition completed.
    public class VisualTreePerfHelper
    {        
        private readonly TransitionPresenter m_presenterReference;
        private FrameworkElement m_cachedContent;

        
        // Using a DependencyProperty as the backing store for ContentIsReady.  This enables animation, styling, binding, etc...
        private static readonly DependencyProperty ContentIsReadyProperty =
            DependencyProperty.RegisterAttached("ContentIsReady", typeof(bool), typeof(VisualTreePerfHelper));
        //whether the image cache is created.
        private bool m_bCaching = false;
        
        #region Constructors

        public VisualTreePerfHelper( TransitionPresenter presenter )
        {
            m_presenterReference = presenter;
            m_presenterReference.TransitionCompleted += new RoutedEventHandler( presenterReference_TransitionCompleted );

            if ( Directory.Exists( GetPreloadDirectory() ) )
            {
                Directory.Delete( GetPreloadDirectory() ,  true );
            }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Caches a visual into an image tree for quicker loading
        /// </summary>
        /// <param name="fe">The element to be cached</param>
        /// <returns>The FrameworkElement cached</returns>
        public FrameworkElement CacheVisual( FrameworkElement fe )
        {
            if (m_cachedContent != null)
                SavePreLoadImage(m_cachedContent);

            m_cachedContent = fe;
            if ( IsPreLoadImageAvailable(fe.ToString()) )
            {
                m_bCaching = true;

                //convert fe to image firstly
                return GetPreLoadImage(fe.ToString());
            }
            else
            {
                // Make it invisible immederately.
                fe.SetValue(ContentIsReadyProperty, false);
                
                return fe;
            }


        }

        public static bool GetContentIsReady(FrameworkElement element)
        {
            return (bool)element.GetValue(ContentIsReadyProperty);
        }

        public static void SetContentIsReady(FrameworkElement element, bool ready)
        {
            element.SetValue(ContentIsReadyProperty, ready);
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// Renders an element onto a bitmap of its size including margins
        /// and saves it as a PNG image keyed by the element's text.
        /// </summary>
        /// <param name="element">The element to be rendered</param>
        private void SavePreLoadImage(FrameworkElement element)
        {
            if (element.ActualWidth == 0)
                return;

            //Pre-redenred width and height need match the original framework element's size in order to fix the bluring problem..
            RenderTargetBitmap rtb = new RenderTargetBitmap(
                (int)element.ActualWidth+ (int)element.Margin.Left + (int)element.Margin.Right,
                (int)element.ActualHeight+ (int)element.Margin.Top + (int)element.Margin.Bottom,
                96,
                96,
                PixelFormats.Pbgra32);

            rtb.Render(element);

            TransformedBitmap tempTransBmp = new TransformedBitmap(rtb, new ScaleTransform(1, 1));
            
            BitmapEncoder pngEncoder = new PngBitmapEncoder();
            pngEncoder.Frames.Add(BitmapFrame.Create(tempTransBmp));

            string imagePath = GetPreLoadImagePath(element.ToString());
            if (imagePath != null)
            {
                Directory.CreateDirectory(Path.GetDirectoryName(imagePath));
                using (Stream fileStream = File.OpenWrite(imagePath))
                {
                    pngEncoder.Save(fileStream);
                }
            }
        }

        private Image GetPreLoadImage(string key)
        {
            Image img = new Image();

            BitmapImage bimageSource = new BitmapImage();
            bimageSource.BeginInit();
            
            FileStream fstream = File.OpenRead(GetPreLoadImagePath(key));
            byte[] data = new byte[fstream.Length];
            fstream.Read(data, 0, (int)fstream.Length);
            fstream.Close();
            fstream.Dispose();

            MemoryStream mstream = new MemoryStream();
            mstream.Write(data, 0, data.Length);
            mstream.Position = 0;
            
            bimageSource.StreamSource = mstream;
            bimageSource.EndInit();

            img.Source = bimageSource;
            img.Tag = key;

            return img;
        }

        private static string GetPreLoadImagePath(string key)
        {
            return GetPreloadDirectory() + key + ".png";
        }

        private static string GetPreloadDirectory()
        {
            return Path.GetDirectoryName(Path.GetTempPath()) + "\\PreLoad\\";
        }

        private void HandleImageChaching(FrameworkElement newContent)
        {
            newContent.SizeChanged += new SizeChangedEventHandler(newContent_SizeChanged);
        }

        private bool IsPreLoadImageAvailable(String key)
        {
            return File.Exists(GetPreLoadImagePath(key));
        }

        private void newContent_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            FrameworkElement fe = sender as FrameworkElement;
            if (null != fe)
            {
                if (fe.ActualHeight > 0 && fe.ActualWidth > 0)
                {
                    fe.SizeChanged -= new SizeChangedEventHandler(newContent_SizeChanged);
                    SavePreLoadImage(fe);
                }
            }
        }

        //In order to optimize perf ,i.e. show the new content instantly when transition completed,
        // we set the presenter's content to be cacheImage firstly in switching stage,then set it to be newContent when finished.
        private void presenterReference_TransitionCompleted(object sender, RoutedEventArgs e)
        {
            //is in determinating stage
            if (m_bCaching)
            {
                //resort to empty to bypass the check in presenter
                m_bCaching = false;
                //stop transing for now
                TransitionPresenter presenter = (TransitionPresenter)sender;
                presenter.IsTransitionEnabled = false;
                //show new content instantly
                presenter.Content = m_cachedContent;
                //recover previous state
                presenter.IsTransitionEnabled = true;
                if (m_cachedContent != null)
                    m_cachedContent.ClearValue(ContentIsReadyProperty);
            }
        }
        #endregion
    }
}
