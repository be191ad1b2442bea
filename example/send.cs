// Loads the module as an ABP host does and sends one SMS: APP_KEY APP_SECRET PHONE TEXT [hex]
#:project ../src/EvreVex.Vcp.Sms.Ebs.csproj
#:package Microsoft.Extensions.Logging.Console@10.0.15
#:property PublishAot=false
using EvreVex.Vcp.Sms;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;

// Registers the SMS module's services, reads the provider types it configured, creates the first
// one directly and sends one message from the command-line arguments, printing the code and
// message of any SmsSendException.
var services = new ServiceCollection();
services.AddApplication<VcpSmsEbsModule>();
var options = services.BuildServiceProvider().GetRequiredService<IOptions<VcpSmsOptions>>().Value;
var provider = (SmsProviderBase)Activator.CreateInstance(options.Providers[0])!;
using var loggerFactory = LoggerFactory.Create(logging => logging.AddConsole());
provider.LoggerFactory = loggerFactory;
// Any fifth argument, whatever its value, turns on hex text; the service URL stays null.
provider.Configuration = new(null, args[0], args[1], args.Length > 4);
try
{
    await provider.SendAsync(new SmsMessage(args[2], args[3]));
}
catch (SmsSendException e)
{
    Console.WriteLine($"{e.Code}: {e.Message}");
}
