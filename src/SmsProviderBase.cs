/*
 * Provides message and configuration records, a provider base that checks the phone number against
 * the subclass's pattern before calling its send, and an exception with an error code and log
 * level.
 */
using System.Text.RegularExpressions;
using Microsoft.Extensions.Logging;

namespace EvreVex.Vcp.Sms;

public interface ISmsProvider
{
    string Name { get; }
    Task SendAsync(SmsMessage sms);
}

public record SmsMessage(string PhoneNumber, string Text);

public record SmsProviderConfiguration(string? ServiceUrl, string? AppKey, string? AppSecret, bool UseMessageHex);

public abstract class SmsProviderBase
{
    public abstract string Name { get; }
    public abstract string PhoneNumberPattern { get; }
    public SmsProviderConfiguration Configuration { get; set; } = new(null, null, null, false);
    public ILoggerFactory? LoggerFactory { get; set; }

    public Task SendAsync(SmsMessage sms)
    {
        // IsMatch succeeds on a match anywhere in the number, so only an anchored pattern rejects
        // extra characters.
        if (!Regex.IsMatch(sms.PhoneNumber, PhoneNumberPattern))
        {
            // Because this method is not async, it throws at the call itself rather than through
            // the returned task.
            throw new SmsSendException("InvalidPhoneNumber", $"{Name}: invalid phone number {sms.PhoneNumber}", null, null, LogLevel.Warning);
        }
        return SendSmsAsync(sms);
    }

    protected abstract Task SendSmsAsync(SmsMessage sms);
}

public class SmsSendException(string code, string? message, string? data, Exception? innerException, LogLevel logLevel) : Exception(message, innerException)
{
    public string Code { get; } = code;
    public string? ErrorData { get; } = data;
    public LogLevel LogLevel { get; } = logLevel;
}
