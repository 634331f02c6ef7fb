// Stand-in for the Lazy.Captcha.Core package, which no registry here serves: it keeps a random
// code per id in a MemoryCache and draws no image.
using System;
using Microsoft.Extensions.Caching.Memory;

namespace Lazy.Captcha.Core
{
    public class CaptchaData
    {
        public string Id { get; set; }

        public string Code { get; set; }
    }

    public interface ICaptcha
    {
        CaptchaData Generate(string captchaId, int? expirySeconds);

        bool Validate(string captchaId, string code, bool removeIfSuccess, bool removeIfFail);
    }

    public class MemoryCaptcha : ICaptcha
    {
        private readonly MemoryCache _cache = new MemoryCache(new MemoryCacheOptions());

        public CaptchaData Generate(string captchaId, int? expirySeconds)
        {
            var code = Random.Shared.Next(10000).ToString("D4");
            // A null expiry gives 300 seconds in this stub, while the real package falls back to
            // its configured options.
            _cache.Set(captchaId, code, TimeSpan.FromSeconds(expirySeconds ?? 300));
            return new CaptchaData { Id = captchaId, Code = code };
        }

        public bool Validate(string captchaId, string code, bool removeIfSuccess, bool removeIfFail)
        {
            var valid = _cache.TryGetValue(captchaId, out string stored) && stored == code;
            if (valid ? removeIfSuccess : removeIfFail)
            {
                _cache.Remove(captchaId);
            }

            return valid;
        }
    }
}
