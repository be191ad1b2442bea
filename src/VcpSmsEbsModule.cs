/*
 * Adds EbsSmsProvider to the VcpSmsOptions provider list during service configuration, after the
 * abstractions module it depends on.
 */
using EvreVex.Vcp.Sms;
using EvreVex.Vcp.Sms.Ebs;
using Volo.Abp.Modularity;

namespace EvreVex.Vcp.Sms;

[DependsOn(typeof(VcpSmsAbstractionsModule))]
public class VcpSmsEbsModule : AbpModule
{
    public override void ConfigureServices(ServiceConfigurationContext context)
    {
        Configure<VcpSmsOptions>(options =>
        {
            options.Providers.Add<EbsSmsProvider>();
        });
    }
}
