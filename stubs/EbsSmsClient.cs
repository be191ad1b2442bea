// Stand-in for the Ebs SMS gateway and its client library: logs each message, delivers none.
using System.Text;
using Microsoft.Extensions.Logging;

namespace Ebs.Sms.Client;

public record SendSmsRequest(string Mobile = "", string Message = "");

public record SendSmsResult(bool Success, int? ErrorCode, string? DataString);

public record SendSmsResponse(bool IsError, int? ErrorCode, string? ErrorMsg, SendSmsResult? Result);

public class EbsSmsClient(string serviceUrl, string appKey, string appSecret, bool useMessageHex, ILogger<EbsSmsClient> logger)
{
    public Task<SendSmsResponse> ExecuteAndParseAsync(SendSmsRequest request)
    {
        var message = useMessageHex ? Convert.ToHexString(Encoding.BigEndianUnicode.GetBytes(request.Message)) : request.Message;
        logger.LogInformation("{ServiceUrl} to {Mobile}: {Message}", serviceUrl, request.Mobile, message);
        if (string.IsNullOrEmpty(appKey) || string.IsNullOrEmpty(appSecret))
        {
            return Task.FromResult(new SendSmsResponse(true, null, "No app key or secret", null));
        }
        var result = message == "" ? new SendSmsResult(false, 2, "Empty message") : new SendSmsResult(true, null, null);
        return Task.FromResult(new SendSmsResponse(false, null, null, result));
    }
}
