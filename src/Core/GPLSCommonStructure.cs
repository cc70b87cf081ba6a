/*
 * Holds one lazily created instance that owns a single ExceptionLogger labeled with its class
 * name. GetInstance builds the instance on its first call and returns that same instance
 * afterward, and GetLoggerInstance hands out its logger, so GPLSManager and any other caller write
 * through one shared logger object.
 */
using Logger;

namespace WelnoMex
{
    class GPLSCommonStructure
    {
        private const string CLASS_NAME = "GPLSCommonStructure";
        private static GPLSCommonStructure m_GPLSCommonStructure;
        private ExceptionLogger m_objLogger;

        #region Constructor
        private GPLSCommonStructure()
        {
            m_objLogger = new ExceptionLogger(CLASS_NAME);
        }
        #endregion

        #region GetInstance Method
        internal static GPLSCommonStructure GetInstance() {
            if(null == m_GPLSCommonStructure)
                m_GPLSCommonStructure = new GPLSCommonStructure();
            return m_GPLSCommonStructure;
        } 
        #endregion

        #region GetLoggerInstance
        internal ExceptionLogger GetLoggerInstance() {
            return m_objLogger;
        } 
        #endregion
    }
}
