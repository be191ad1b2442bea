// Stand-in for the Vcp module framework, the host that loads modules: only what this module uses.
using Microsoft.Extensions.DependencyInjection;

namespace Verto.Vcp.Modularity;

public class DependsOnAttribute(params Type[] dependedTypes) : Attribute
{
    public Type[] DependedTypes { get; } = dependedTypes;
}

public record ServiceConfigurationContext(IServiceCollection Services);

public abstract class VcpModule
{
    public ServiceConfigurationContext Context { get; } = new(new ServiceCollection());

    public virtual void ConfigureServices(ServiceConfigurationContext context)
    {
    }

    protected void Configure<TOptions>(Action<TOptions> configure) where TOptions : class => Context.Services.Configure(configure);
}
