/*
 * Wraps an injected ICaptcha in a singleton service that rejects blank input before validating and
 * passes generation requests straight through.
 */
using Abp.Dependency;
using Lazy.Captcha.Core;

namespace Saas.LazyCaptcha.Services
{
    public class LazyCaptchaService : ILazyCaptchaService, ISingletonDependency
    {
        protected readonly ICaptcha _captcha;

        public LazyCaptchaService(ICaptcha captcha)
        {
            _captcha = captcha;
        }

        /// <inheritdoc />
        public bool Validate(string captchaId, string code, bool removeIfSuccess = true, bool removeIfFail = true)
        {
            // A null, empty or whitespace-only id or code fails at once, so the underlying captcha
            // is not called and the removal flags have no effect.
            if (string.IsNullOrWhiteSpace(captchaId) || string.IsNullOrWhiteSpace(code))
            {
                return false;
            }

            return _captcha.Validate(captchaId, code, removeIfSuccess, removeIfFail);
        }

        /// <inheritdoc />
        public CaptchaData Generate(string captchaId, int? expirySeconds = null)
        {
            return _captcha.Generate(captchaId, expirySeconds);
        }
    }
}
