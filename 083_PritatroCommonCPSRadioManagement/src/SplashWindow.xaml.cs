/*
 * Splash window shown while the application loads. Its look and product text depend on global
 * runtime settings. The constructor creates a LoadingInfo and then picks which images, labels and
 * styles are visible. It binds the canvas to that LoadingInfo only afterwards, so product names
 * written during setup are part of the bound object. The choice follows operation mode and version
 * flags first, then RadioCentral settings for the ASTRO and PCR identifiers, which run last and
 * overwrite earlier visibility. The native window handle is captured once the window source
 * exists, and exposed through Hwnd.
 */
using System;
using System.Windows;
using System.Windows.Interop;
using System.Windows.Media;
using Pritatro.Common.Communication.CommonUtil;
using Pritatro.CommonCPS.RadioManagement.Controls;
using Pritatro.CommonCPS.Server.EntityModel;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.RadioManagement.Global;
using Pritatro.CommonCPS.ResourceRepository;

namespace Pritatro.CommonCPS.RadioManagement.Common
{
    /// <summary>
    /// Interaction logic for SplashWindow.xaml
    /// </summary>
    public partial class SplashWindow
    {
        /// <summary>
        /// Backing object for the status, progress, product name and version text shown on the
        /// splash canvas.
        /// </summary>
        private LoadingInfo _loadingInfo;

        public LoadingInfo LoadingInfo
        {
            get
            {
                return this._loadingInfo;
            }
            set
            {
                // Null and the same instance are ignored. A new instance is stored but not
                // assigned to splashCanvas.DataContext, which keeps the object set in the
                // constructor.
                if (value == null || value == this._loadingInfo)
                {
                    return;
                }

                this._loadingInfo = value;
            }
        }

        public SplashWindow(string version)
        {
            this.InitializeComponent();

            // The RadioCentral setting only selects which resource string starts the loading text.
            // The version string is passed through unchanged.
            if (RuntimeInfo.RadioCentral)
            {
                this._loadingInfo = new LoadingInfo(Pritatro.CommonCPS.ResourceRepository.Resources.RN_Loading_StartApplication, version);
            }
            else
            {
                this._loadingInfo = new LoadingInfo(Pritatro.CommonCPS.ResourceRepository.Resources.RMC_Loading_StartAppliction, version);
            }
            // This must run after _loadingInfo exists, because the CPS branches write ProductName
            // into it.
            SetVisibilityAndLoadingInfo();
            splashCanvas.DataContext = this._loadingInfo;
        }

        private void SetVisibilityAndLoadingInfo()
        {
            // BSP mode picks the Lite or full CPS layout. Any other mode only changes the image,
            // and only when either RadioCentral version flag is present.
            if (RuntimeInfo.OperationMode == OperationMode.BSP)
            {
                if (RuntimeInfo.CPSLite)
                {
                    this.SetVisibilityAndLoadingInfoForCpsLite();
                }
                else
                {
                    this.SetVisibilityAndLoadingInfoForCps();
                }
            }
            else //OperationMode.Client
            {
                if (VersionInfoHelper.IsDFlagExisted(DFlagType.RadioCentral_PublicSafety) || VersionInfoHelper.IsDFlagExisted(DFlagType.RadioCentral_Commercial))
                {
                    this.SetVisibilityAndLoadingInfoForVertex();
                }
            }
            // These checks run after the branch above. For RadioCentral builds they override
            // visibility and styles chosen earlier.
            if (RuntimeInfo.PACIdentifier == PACIdentifier.ASTRO && RuntimeInfo.RadioCentral)
            {
                SetVisibilityAndLoadingInfoForRadioCentral_PublicSafety();

            }
            if (RuntimeInfo.PACIdentifier == PACIdentifier.PCR && RuntimeInfo.RadioCentral)
            {
                SetVisibilityAndLoadingInfoForRadioCentralCommercial();
            }
        }
        /// <summary>
        /// Shows the public-safety image with a border and a styled progress bar in place of the
        /// spinning indicator, with black text.
        /// </summary>
        private void SetVisibilityAndLoadingInfoForRadioCentral_PublicSafety()
        {
            this.cps2SplashImage.Visibility = Visibility.Collapsed;
            this.imgSplashImage.Visibility = Visibility.Collapsed;
            this.imgSplashImage_Vertex.Visibility = Visibility.Collapsed;
            this.radiocentralPSImage.Visibility = Visibility.Visible;
            this.rectRadioCentralBorder.Visibility = Visibility.Visible;
            // Hidden, unlike Collapsed, keeps the indicator's layout space while not drawing it.
            this.progressIndicator.Visibility = Visibility.Hidden;
            this.pbStatus.Visibility = Visibility.Visible;
            // FindResource throws if the key is missing. The as cast yields null if the resource
            // is not a Style.
            var style = this.FindResource("ProgressBarStyleRadioCentral") as Style;
            this.pbStatus.Style = style;
            var lblstatusStyle = this.FindResource("LabelStatusStyleRadioCentral") as Style;
            this.lblStatus.Style = lblstatusStyle;
            this.lblVersion.Foreground = Brushes.Black;
            this.lblInfo.Foreground = Brushes.Black;
        }

        /// <summary>
        /// Same layout as the public-safety variant, but with the commercial image.
        /// </summary>
        private void SetVisibilityAndLoadingInfoForRadioCentralCommercial()
        {
            this.cps2SplashImage.Visibility = Visibility.Collapsed;
            this.imgSplashImage.Visibility = Visibility.Collapsed;
            this.imgSplashImage_Vertex.Visibility = Visibility.Collapsed;
            this.radiocentralCommercialImage.Visibility = Visibility.Visible;

            this.rectRadioCentralBorder.Visibility = Visibility.Visible;
            this.progressIndicator.Visibility = Visibility.Hidden;
            this.pbStatus.Visibility = Visibility.Visible;
            var style = this.FindResource("ProgressBarStyleRadioCentral") as Style;
            this.pbStatus.Style = style;
            var lblstatusStyle = this.FindResource("LabelStatusStyleRadioCentral") as Style;
            this.lblStatus.Style = lblstatusStyle;
            this.lblVersion.Foreground = Brushes.Black;
            this.lblInfo.Foreground = Brushes.Black;
        }
        /// <summary>
        /// Full CPS layout shows only the CPS image and product name, and hides all progress and
        /// status elements.
        /// </summary>
        private void SetVisibilityAndLoadingInfoForCps()
        {
            this.cps2SplashImage.Visibility = Visibility.Visible;
            this.imgSplashImage.Visibility = Visibility.Collapsed;
            this.imgSplashImage_Vertex.Visibility = Visibility.Collapsed;

            this.progressIndicator.Visibility = Visibility.Collapsed;
            this.pbStatus.Visibility = Visibility.Collapsed;
            this.lblStatus.Visibility = Visibility.Collapsed;
            this.lblProductName.Visibility = Visibility.Visible;

            this.lblVersion.Foreground = Brushes.Black;
            this.lblInfo.Foreground = Brushes.Black;

            // Only PCR is handled here. Any other identifier throws NotImplementedException, so
            // the constructor fails in BSP mode for that identifier.
            if (RuntimeInfo.PACIdentifier == PACIdentifier.PCR)
            {
                this.Title = Pritatro.CommonCPS.ResourceRepository.Resources.CPS2_PCR_Main_Title;
                this._loadingInfo.ProductName = Pritatro.CommonCPS.ResourceRepository.Resources.CPS2_PCR_Product_Name;
            }
            else
            {
                throw new NotImplementedException();
            }
        }

        /// <summary>
        /// Lite layout shows the Lite image and its own product-name label instead of the standard
        /// one. Like the full layout, it supports only PCR.
        /// </summary>
        private void SetVisibilityAndLoadingInfoForCpsLite()
        {
            this.cps2LiteSplashImage.Visibility = Visibility.Visible;
            this.imgSplashImage.Visibility = Visibility.Collapsed;
            this.imgSplashImage_Vertex.Visibility = Visibility.Collapsed;
            this.progressIndicator.Visibility = Visibility.Collapsed;
            this.pbStatus.Visibility = Visibility.Collapsed;
            this.lblStatus.Visibility = Visibility.Collapsed;
            this.lblProductName.Visibility = Visibility.Collapsed;
            this.lblCpsLiteProductName.Visibility = Visibility.Visible;

            this.lblVersion.Foreground = Brushes.Black;
            this.lblInfo.Foreground = Brushes.Black;

            if (RuntimeInfo.PACIdentifier == PACIdentifier.PCR)
            {
                this.Title = Pritatro.CommonCPS.ResourceRepository.Resources.CPS2Lite_PCR_Main_Title;
                this._loadingInfo.ProductName = Pritatro.CommonCPS.ResourceRepository.Resources.CPS2_Lite_PCR_Product_Name;
            }
            else
            {
                throw new NotImplementedException();
            }
        }

        /// <summary>
        /// Only swaps the image. Labels, progress elements and text colours keep their XAML
        /// defaults.
        /// </summary>
        private void SetVisibilityAndLoadingInfoForVertex()
        {
            cps2SplashImage.Visibility = Visibility.Collapsed;
            imgSplashImage.Visibility = Visibility.Collapsed;
            imgSplashImage_Vertex.Visibility = Visibility.Visible;
        }

        protected override void OnSourceInitialized(EventArgs e)
        {
            base.OnSourceInitialized(e);
            var helper = new WindowInteropHelper(this);
            // EnsureHandle creates the Win32 window if it does not exist yet, so Handle is
            // non-zero when stored.
            helper.EnsureHandle();
            this.Hwnd = helper.Handle;
        }

        /// <summary>
        /// Remains IntPtr.Zero until OnSourceInitialized has run.
        /// </summary>
        public IntPtr Hwnd { get; private set; }
    }
}
