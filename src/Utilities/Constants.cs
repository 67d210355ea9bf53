/*
 * Site-wide constants and URL builders. Fixed values are compile-time constants, while the
 * navigation and media URLs are computed properties that read AppSettings on every access, so they
 * follow the base URLs set at startup and yield only the relative path before that. Media URLs
 * append MediaVersion as a v query parameter, so changing that setting changes every asset URL.
 */
namespace CalleLio.Utilities {
    public class Constants {
        /// <summary>
        /// Used as the ResponseCache Duration, which must be a constant because it is an attribute
        /// argument.
        /// </summary>
        public const int CacheDuration = 20; // 20 seconds

        /// <summary>
        /// Name of the view ErrorController renders for every error route.
        /// </summary>
        public const string ViewError404 = "404";

        public const string AppTagline = "we make creativity happen";

        /// <summary>
        /// Page URLs join AppBaseUrl directly with the relative path, so AppBaseUrl must end in a
        /// slash: a base of / gives /about, while a base without the slash would run the segments
        /// together.
        /// </summary>
        public struct NavigationUrls {
            public static string About => AppSettings.AppBaseUrl + "about";

            /// <summary>
            /// Why-us sub-pages each append their own slug under the why-us segment.
            /// </summary>
            public static string WhyUs => AppSettings.AppBaseUrl + "why-us";
            public static string WeListen => AppSettings.AppBaseUrl + "why-us/we-listen";
            public static string WeKnowTechnology => AppSettings.AppBaseUrl + "why-us/we-know-technology";
            public static string HighlyDedicated => AppSettings.AppBaseUrl + "why-us/highly-dedicated";
            public static string FairlyPriced => AppSettings.AppBaseUrl + "why-us/fairly-priced";
            public static string HonestDelivery => AppSettings.AppBaseUrl + "why-us/honest-delivery";

            /// <summary>
            /// Service pages follow the same pattern under services/.
            /// </summary>
            public static string Services => AppSettings.AppBaseUrl + "services";
            public static string SoftwareDevelopment => AppSettings.AppBaseUrl + "services/software-development";
            public static string ApplicationDevelopment => AppSettings.AppBaseUrl + "services/application-development";
            public static string ApplicationMaintenance => AppSettings.AppBaseUrl + "services/application-maintenance";
            public static string ApplicationModernization => AppSettings.AppBaseUrl + "services/application-modernization";
            public static string TestingAndQa => AppSettings.AppBaseUrl + "services/testing-and-quality-assurance";
            public static string BusinessAnalysis => AppSettings.AppBaseUrl + "services/business-analysis";
            public static string UiUx => AppSettings.AppBaseUrl + "services/ui-and-ux";
            public static string DevOps => AppSettings.AppBaseUrl + "services/dev-ops";
            public static string AiAndMl => AppSettings.AppBaseUrl + "services/artificial-intelligence-and-machine-learning";
            public static string ArAndVr => AppSettings.AppBaseUrl + "services/augmented-reality-and-virtual-reality";
            public static string CloudSolution => AppSettings.AppBaseUrl + "services/cloud-solution";
            public static string IoT => AppSettings.AppBaseUrl + "services/internet-of-things";
            public static string DataManagement => AppSettings.AppBaseUrl + "services/data-management";
            public static string ItStrategyAndConsulting => AppSettings.AppBaseUrl + "services/it-strategy-and-consulting";
            public static string ItSecurity => AppSettings.AppBaseUrl + "services/it-security";
            public static string ItStaffAugmentation => AppSettings.AppBaseUrl + "services/it-staff-augmentation";
            /// <summary>
            /// Portfolio is the listing root; Utility.GetPortfolioUrl builds item URLs beneath it.
            /// </summary>
            public static string Portfolio => AppSettings.AppBaseUrl + "portfolio";

            /// <summary>
            /// Social profile links are absolute constants and do not depend on AppBaseUrl.
            /// </summary>
            public const string LinkedIn = "https://www.linkedin.com/company/callelio-technologies";
            public const string Twitter = "https://twitter.com/callelio";
            public const string Facebook = "https://www.facebook.com/CallelioTechnologies";

        }

        /// <summary>
        /// Each asset URL is CdnBaseUrl, a relative path, then ?v= and MediaVersion; with
        /// MediaVersion 3 the icon becomes CdnBaseUrl plus logo-icon.webp?v=3. CdnBaseUrl needs a
        /// trailing slash for the same reason as AppBaseUrl.
        /// </summary>
        public struct MediaUrls {
            public static string LogoNormal => $"{AppSettings.CdnBaseUrl}logo-m.webp?v={AppSettings.MediaVersion}";
            /// <summary>
            /// LogoScroll points at the same file as LogoNormal.
            /// </summary>
            public static string LogoScroll => $"{AppSettings.CdnBaseUrl}logo-m.webp?v={AppSettings.MediaVersion}";
            public static string LogoIcon => $"{AppSettings.CdnBaseUrl}logo-icon.webp?v={AppSettings.MediaVersion}";

            public static string FeatureBackground => $"{AppSettings.CdnBaseUrl}feature-background.webp?v={AppSettings.MediaVersion}";

            public static string PortfolioBackground => $"{AppSettings.CdnBaseUrl}portfolio/background.webp?v={AppSettings.MediaVersion}";

            /// <summary>
            /// Icons, avatars and animation pieces use the same builder pattern, grouped in nested
            /// structs that hold only static members.
            /// </summary>
            public struct Icons {
                public static string Mouse => $"{AppSettings.CdnBaseUrl}icon-mouse.webp?v={AppSettings.MediaVersion}";
                public static string Intro => $"{AppSettings.CdnBaseUrl}intro.webp?v={AppSettings.MediaVersion}";
                public static string Arrow => $"{AppSettings.CdnBaseUrl}arrow.webp?v={AppSettings.MediaVersion}";
            }

            /// <summary>
            /// Each avatar property maps to the file in its own string, under the avatars folder.
            /// </summary>
            public struct Avtars {
                public static string FeedbackJonathan => $"{AppSettings.CdnBaseUrl}avatars/feedback-alex.webp?v={AppSettings.MediaVersion}";
                public static string FeedbackCharles => $"{AppSettings.CdnBaseUrl}avatars/feedback-ben.webp?v={AppSettings.MediaVersion}";
                public static string FeedbackLuis => $"{AppSettings.CdnBaseUrl}avatars/feedback-carl.webp?v={AppSettings.MediaVersion}";
                public static string FeedbackSunil => $"{AppSettings.CdnBaseUrl}avatars/feedback-dan.webp?v={AppSettings.MediaVersion}";
                public static string FeedbackOri => $"{AppSettings.CdnBaseUrl}avatars/feedback-eli.webp?v={AppSettings.MediaVersion}";
            }

            /// <summary>
            /// Screen-animation items live under screen-animation/ with an item- prefix.
            /// </summary>
            public struct ScreenAnimation {
                public static string Monitor => $"{AppSettings.CdnBaseUrl}screen-animation/item-monitor.webp?v={AppSettings.MediaVersion}";
                public static string Brac => $"{AppSettings.CdnBaseUrl}screen-animation/item-brac.webp?v={AppSettings.MediaVersion}";
                public static string StickyNote => $"{AppSettings.CdnBaseUrl}screen-animation/item-sticky-note.webp?v={AppSettings.MediaVersion}";
                public static string Clip => $"{AppSettings.CdnBaseUrl}screen-animation/item-clips.webp?v={AppSettings.MediaVersion}";
                public static string Headphone => $"{AppSettings.CdnBaseUrl}screen-animation/item-headphones.webp?v={AppSettings.MediaVersion}";
                public static string Keyboard => $"{AppSettings.CdnBaseUrl}screen-animation/item-keyboard.webp?v={AppSettings.MediaVersion}";
                public static string Mouse => $"{AppSettings.CdnBaseUrl}screen-animation/item-mouse.webp?v={AppSettings.MediaVersion}";
                public static string Pen => $"{AppSettings.CdnBaseUrl}screen-animation/item-pen.webp?v={AppSettings.MediaVersion}";
            }

        }

        /// <summary>
        /// Key strings for IMemoryCache entries such as those CacheHelper stores.
        /// </summary>
        public struct CacheKeys {
            public const string PortfolioData = "PortfolioData";
        }
    }
}
