/*
 * Sends an SMS through an Ebs gateway client built afresh for each message from the provider
 * configuration, and turns either kind of failure in the reply into an SmsSendException logged at
 * warning level.
 */
using System;
using System.Threading.Tasks;
using Ebs.Sms.Client;
using Microsoft.Extensions.Logging;

namespace EvreVex.Vcp.Sms.Ebs;

public class EbsSmsProvider : SmsProviderBase, ISmsProvider
{
    public const int DEFAULT_ERROR_CODE = 1000;
    public const string ProviderName = "Ebs";
    public override string Name => ProviderName;
    /// <summary>
    /// Accepts an optional 967 prefix, then 7, one of 0, 1, 3, 7 or 8, and seven digits, so both
    /// 771234567 and 967771234567 match.
    /// </summary>
    public const string ProviderPhoneNumberPattern = @"^(967)?7(0|1|3|7|8)\d{7}$";
    public override string PhoneNumberPattern => ProviderPhoneNumberPattern;
    protected override async Task SendSmsAsync(SmsMessage sms)
    {
        var client = CreateClient();
        var req = new SendSmsRequest
        {
            Mobile = sms.PhoneNumber,
            Message = sms.Text
        };
        var resp = await client.ExecuteAndParseAsync(req);
        // The response-level error is checked before the result; when ErrorCode is null the
        // exception code falls back to 1000.
        if (resp.IsError)
        {
            throw new SmsSendException(resp.ErrorCode?.ToString() ?? DEFAULT_ERROR_CODE.ToString(), resp.ErrorMsg, data: $"phoneNumber:{sms.PhoneNumber},errCode:{resp.ErrorCode},errMsg:{resp.ErrorMsg}", null, LogLevel.Warning);
        }
        // A null Result raises no exception, so only an explicit Success of false fails here.
        if (resp.Result != null && resp.Result.Success == false)
        {
            throw new SmsSendException(resp.Result.ErrorCode?.ToString() ?? DEFAULT_ERROR_CODE.ToString(), resp.Result.DataString, data: $"phoneNumber:{sms.PhoneNumber},result.errCode:{resp.Result.ErrorCode},result.errMsg:{resp.Result.DataString}", null, LogLevel.Warning);
        }
    }
    protected virtual EbsSmsClient CreateClient()
    {
        var serviceUrl = Configuration.ServiceUrl ?? "http://sms.gateway.example";
        var appKey = Configuration.AppKey;
        var appSecret = Configuration.AppSecret;
        var useMessageHex = Configuration.UseMessageHex;
        var logger = LoggerFactory?.CreateLogger<EbsSmsClient>() ?? Microsoft.Extensions.Logging.Abstractions.NullLogger<EbsSmsClient>.Instance;
        return new EbsSmsClient(serviceUrl, appKey!, appSecret!, useMessageHex, logger);
    }
}
