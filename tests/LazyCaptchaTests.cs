/*
 * Boots SaasLazyCaptchaModule as the example host does and tests the resolved ILazyCaptchaService:
 * singleton lifetime, per-id codes, one-time and blank-input validation, removal flags, expiry,
 * and the named value cache.
 */
using Abp;
using Abp.Dependency;
using Abp.Runtime.Caching;
using Castle.MicroKernel.Registration;
using Lazy.Captcha.Core;
using Microsoft.Extensions.Configuration;
using Saas.LazyCaptcha.Services;
using System.Threading;
using Xunit;

namespace Saas.LazyCaptcha.Tests
{
    public class LazyCaptchaTests
    {
        private readonly IIocManager _iocManager;
        private readonly ILazyCaptchaService _service;

        public LazyCaptchaTests()
        {
            // xUnit builds a new class instance per test, so each test gets its own IocManager and
            // with it its own stored codes.
            var bootstrapper = AbpBootstrapper.Create<SaasLazyCaptchaModule>(o => o.IocManager = new IocManager());
            bootstrapper.IocManager.IocContainer.Register(
                Component.For<IConfiguration>().Instance(new ConfigurationBuilder().Build()),
                Component.For<ICaptcha>().ImplementedBy<MemoryCaptcha>());
            bootstrapper.Initialize();
            _iocManager = bootstrapper.IocManager;
            _service = _iocManager.Resolve<ILazyCaptchaService>();
        }

        [Fact]
        public void StartRegistersServiceAsSingleton()
        {
            Assert.IsType<LazyCaptchaService>(_service);
            Assert.Same(_service, _iocManager.Resolve<ILazyCaptchaService>());
        }

        [Fact]
        public void GenerateKeepsNewCodeForId()
        {
            var data = _service.Generate("a");
            Assert.Equal("a", data.Id);
            Assert.True(_service.Validate("a", data.Code, false, false));
        }

        [Fact]
        public void ValidatePassesOnceForGeneratedCodeOnly()
        {
            var code = _service.Generate("a").Code;
            Assert.False(_service.Validate("b", code));
            Assert.True(_service.Validate("a", code));
            Assert.False(_service.Validate("a", code));
        }

        [Fact]
        public void ValueCacheIsSharedAndNamed()
        {
            var cacheManager = _iocManager.Resolve<ICacheManager>();
            cacheManager.GetCaptchaValueCache().Set("a", "1234");
            // The factory runs only on a miss, so getting "1234" shows that both calls reach one
            // shared cache.
            Assert.Equal("1234", cacheManager.GetCaptchaValueCache().Get("a", _ => null));
            Assert.Equal(CaptchaConsts.Captcha_Cache_Value, cacheManager.GetCaptchaValueCache().Name);
        }

        [Fact]
        public void WrongCodeRemovesStoredCodeUnlessRemoveIfFailIsFalse()
        {
            var code = _service.Generate("a").Code;
            // A wrong code with removeIfFail false keeps the code, and a match with
            // removeIfSuccess false keeps it again; the final false then proves that the default
            // overload removed it on the wrong try.
            Assert.False(_service.Validate("a", "wrong", true, false));
            Assert.True(_service.Validate("a", code, false, true));
            Assert.False(_service.Validate("a", "wrong"));
            Assert.False(_service.Validate("a", code));
        }

        [Fact]
        public void BlankCodeFailsAndRemovesNothing()
        {
            var code = _service.Generate("a").Code;
            // Unlike a wrong non-blank code, a blank code leaves the stored code in place, as the
            // next line shows.
            Assert.False(_service.Validate("a", ""));
            Assert.True(_service.Validate("a", code));
        }

        [Fact]
        public void ExpirySecondsReachesStore()
        {
            var code = _service.Generate("a", 1).Code;
            // 1.5 s outlasts the 1-second expiry; were the argument dropped, the stub's 300-second
            // default would keep the code.
            Thread.Sleep(1500);
            Assert.False(_service.Validate("a", code));
        }
    }
}
