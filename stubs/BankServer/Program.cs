// Stand-in for the bank's FSwitch middleware (not available here): the program, started with `-- --urls URL`.
using Microsoft.AspNetCore.Builder;
using Microsoft.Extensions.Hosting;

var (app, _) = BankServer.BankServerApp.Create(args);
app.Start();
System.Console.WriteLine("Bank stand-in listening on " + string.Join(", ", app.Urls));
app.WaitForShutdown();
