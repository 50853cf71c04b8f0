using System.Xml.Linq;

namespace DeploymentUtilityUtil
{
    public abstract class XMLConstants
    {
        /// <summary>
        /// Changes in these constants have dire consequences, because it alters the validity of the DU log XML - this may be fine, if done consciously.
        /// Also please make sure that any changes are reflected in the xml schema included in this package
        /// Possible changes are: 
        /// Error code if the log version nuber (1.0) has changed
        /// Error codes corrseponding to "invalid log xml" errors in the xml log parser
        /// Update on the progress dialog, if new passes over the xml log are added
        /// </summary>
        public const string DEPLOYMENT_UTILITY_NAMESPACE_URI = "www.ni.com/TestStand/DeploymentUtilityLog/1.0";
        public const string W3_URI = "http://www.w3.org/2001/XMLSchema-instance";
        public const string SCHEMA_LOCATION = "www.ni.com/TestStand/DeploymentUtilityLog/1.0 tsdulog.xsd";

        public const string LOG_MESSAGES_ROOT = "tsdu_log_messages";

        public const string DEPLOYMENT_ROOT = "deployment";
        public const string LOG_MESSAGE_ROOT = "log_message";
        public const string MESSAGE_MESSAGE = "message";
        public const string MESSAGE_SEVERITY = "severity";
        public const string MESSAGE_TIME = "time";
        public const string MESSAGE_CODE = "code";
        public const string MESSAGE_PHASE = "phase";

        public const string BUILD_STATUS = "build_status";
        public const string BUILD_STATUS_NOT_BUILT = "not_built";
        public const string BUILD_STATUS_SUCCEEDED = "succeeded";
        public const string BUILD_STATUS_FAILED = "failed";


        /*
         * Note that you should *always* use a local variable for Linq to XML expression.
         * For instance, *never* write 
         * element.Element(DEPLOYMENT_UTILITY_NAMESPACE + RESPONSE_ROOT)
         * DeploymentUtilityNamespace is generated in code, which takes time(only slightly more
         * than doing concatenation *		local.Element(DEPLOYMENT_UTILITY_NAMESPACE + RESPONSE_ROOT))
         * However, if you use local, the value is only calculated once.
         * *ALWAYS*
         * DO THIS:
         * XNamespace ns = DEPLOYMENT_UTILITY_NAMESPACE;
         * element.Element(ns + RESPONSE_ROOT)
         */
        public static XNamespace DeploymentUtilityNamespace { get { return DEPLOYMENT_UTILITY_NAMESPACE_URI; } }
        public static XNamespace W3Namespace { get { return W3_URI; } }
    }
}
