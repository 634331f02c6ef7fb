/*
 * Holds the cache name that GetCaptchaValueCache passes to the cache manager.
 */
namespace Saas.LazyCaptcha
{
    public static class CaptchaConsts
    {
        public const string Captcha_Cache_Value = "LazyCaptcha.Cache.Value";
    }
}
