/*
 * Creates the bootstrapper for SaasLazyCaptchaModule, registers an empty configuration and the
 * in-memory ICaptcha, and initializes. It then generates a code for the id in the first argument,
 * prints it and checks a code typed on the console.
 */
using Abp;
using Castle.MicroKernel.Registration;
using Lazy.Captcha.Core;
using Microsoft.Extensions.Configuration;
using Saas.LazyCaptcha.Services;
using System;

namespace Saas.LazyCaptcha.Example
{
    /// <summary>
    /// Plays the ABP host: registers the host's services, starts the module and checks one captcha.
    /// </summary>
    public static class Program
    {
        public static void Main(string[] args)
        {
            var bootstrapper = AbpBootstrapper.Create<SaasLazyCaptchaModule>();
            // These are registered before Initialize, which starts the module.
            bootstrapper.IocManager.IocContainer.Register(
                Component.For<IConfiguration>().Instance(new ConfigurationBuilder().Build()),
                Component.For<ICaptcha>().ImplementedBy<MemoryCaptcha>());
            bootstrapper.Initialize();

            var captchaService = bootstrapper.IocManager.Resolve<ILazyCaptchaService>();
            // With no arguments, args[0] throws IndexOutOfRangeException.
            var data = captchaService.Generate(args[0]);
            Console.WriteLine($"{data.Id}: {data.Code}");
            Console.WriteLine(captchaService.Validate(data.Id, Console.ReadLine()) ? "valid" : "invalid");
        }
    }
}
