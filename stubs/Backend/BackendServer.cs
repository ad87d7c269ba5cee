// Stand-in for the app's recipe backend: builds the server (Kestrel on 127.0.0.1) so that Program and tests can start it.
using System;
using System.IO;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;

namespace CydeRo.Backend
{
    public static class BackendServer
    {
        public const string DefaultUrl = "http://127.0.0.1:5080";

        /// <summary>
        /// The server for the given arguments: --urls (default http://127.0.0.1:5080; port 0 picks a free one,
        /// read it from app.Urls after start) and --data (default data.json beside the program).
        /// Data, Store and Tokens are singletons in app.Services.
        /// </summary>
        public static WebApplication Build(string[] args)
        {
            var builder = WebApplication.CreateBuilder(new WebApplicationOptions { Args = args, ContentRootPath = AppContext.BaseDirectory });
            if (string.IsNullOrEmpty(builder.Configuration["urls"]))
            {
                builder.WebHost.UseUrls(DefaultUrl);
            }
            builder.Logging.AddFilter("Microsoft.AspNetCore", LogLevel.Warning);
            builder.Services.AddSingleton(new Data(builder.Configuration["data"] ?? Path.Combine(AppContext.BaseDirectory, "data.json")));
            builder.Services.AddSingleton<Store>();
            builder.Services.AddSingleton<Tokens>();

            var app = builder.Build();
            // A malformed number parameter is the client's error.
            app.Use(async (context, next) =>
            {
                try
                {
                    await next();
                }
                catch (Exception e) when ((e is FormatException || e is OverflowException) && !context.Response.HasStarted)
                {
                    context.Response.StatusCode = 400;
                }
            });
            var services = app.Services;
            new Endpoints(services.GetRequiredService<Data>(), services.GetRequiredService<Store>(), services.GetRequiredService<Tokens>(),
                services.GetRequiredService<ILoggerFactory>().CreateLogger("RecipeBackend")).Map(app);
            return app;
        }
    }
}
