/*
 * Adds an ICacheManager extension that returns the string-to-string typed cache named by
 * CaptchaConsts.Captcha_Cache_Value.
 */
using Abp.Runtime.Caching;

namespace Saas.LazyCaptcha
{
    public static class CaptchaCacheManagerExtensions
    {
        public static ITypedCache<string, string> GetCaptchaValueCache(this ICacheManager cacheManager)
        {
            return cacheManager.GetCache<string, string>(CaptchaConsts.Captcha_Cache_Value);
        }
    }
}
