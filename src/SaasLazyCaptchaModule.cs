using Abp;
using Abp.Modules;
using Abp.Reflection.Extensions;
using Microsoft.Extensions.Configuration;
using System.Reflection;

namespace Saas.LazyCaptcha
{
    /// <summary>
    /// 验证码Captcha模块
    /// </summary>
    [DependsOn(typeof(AbpKernelModule))]
    public class SaasLazyCaptchaModule : AbpModule
    {
        /// <summary>
        /// Injected configuration is kept for the module but not read by it.
        /// </summary>
        protected readonly IConfiguration _configuration;

        public SaasLazyCaptchaModule(IConfiguration configuration)
        {
            _configuration = configuration;
        }

        public override void Initialize()
        {
            // Registers this assembly's types by convention, so LazyCaptchaService is picked up
            // through ISingletonDependency without explicit registration.
            IocManager.RegisterAssemblyByConvention(Assembly.GetExecutingAssembly());
        }
    }
}
