using Lazy.Captcha.Core;

namespace Saas.LazyCaptcha.Services
{
    public interface ILazyCaptchaService
    {
        /// <summary>
        /// 验证
        /// </summary>
        /// <param name="captchaId">验证码 ID</param>
        /// <param name="code">验证码 code</param>
        /// <param name="removeIfSuccess">验证后是否移除缓存中的验证码 Code（验证失败时不移除）</param>
        /// <param name="removeIfFail">验证后是否移除缓存中的验证码 Code（验证失败时也移除）</param>
        /// <returns>返回验证是否通过</returns>
        bool Validate(string captchaId, string code, bool removeIfSuccess = true, bool removeIfFail = true);

        /// <summary>
        /// 生成验证码
        /// </summary>
        /// <param name="captchaId">验证码 ID</param>
        /// <param name="expirySeconds">验证码的有效期（单位：秒；默认：使用全局验证码缓存的过期时间）</param>
        CaptchaData Generate(string captchaId, int? expirySeconds = null);
    }
}
