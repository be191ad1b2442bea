/*
 * Declares an empty ABP module and options listing provider types; Add<TProvider> admits only
 * ISmsProvider implementations.
 */
using Volo.Abp.Modularity;

namespace EvreVex.Vcp.Sms;

public class VcpSmsAbstractionsModule : AbpModule
{
}

public class VcpSmsOptions
{
    public SmsProviderTypeList Providers { get; } = new();
}

public class SmsProviderTypeList : List<Type>
{
    public void Add<TProvider>() where TProvider : ISmsProvider => Add(typeof(TProvider));
}
