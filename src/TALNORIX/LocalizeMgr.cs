using System.Globalization;

namespace TALNORIX
{
    public class LocalizeMgr
    {
        private static LocalizeMgr m_instance;

        public static LocalizeMgr SharedInstance
        {
            get
            {
                if (m_instance == null)
                    m_instance = new LocalizeMgr();
                return m_instance;
            }
        }

        /// <summary>
        /// The current language as a culture name such as "zh-CN"; it starts from the system's.
        /// </summary>
        public string Language = CultureInfo.CurrentUICulture.Name;

        public bool IsSChinese
        {
            get { return Language == "zh-CN" || Language == "zh-SG" || Language.StartsWith("zh-Hans"); }
        }
    }
}
