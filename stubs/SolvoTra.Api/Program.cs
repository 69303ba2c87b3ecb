// Stand-in for the app's web API: takes newsletter sign-ups and Contact Us messages from the app,
// checks each field, keeps what is valid and prints it. Requests without the configured
// Authorization key are refused with 401.
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Configuration;
using SolvoTra.Common;
using SolvoTra.Common.Contracts.MobileUser.Email;

var app = WebApplication.CreateBuilder(args).Build();
var apiKey = app.Configuration["ApiKey"];
var signUps = new List<NewsletterContract>();
var messages = new List<ContactUsContract>();

app.Use(async (context, next) =>
{
    if (context.Request.Headers.Authorization != apiKey)
    {
        context.Response.StatusCode = StatusCodes.Status401Unauthorized;
        return;
    }
    await next();
});

app.MapPost("/api/email/newsletter", (NewsletterContract contract) =>
{
    var errors = new List<MediationError>();
    CheckEmail(contract.EmailAddress, errors);
    if (errors.Any()) return new ApiResult<bool> { Errors = errors };
    lock (signUps) signUps.Add(contract);
    System.Console.WriteLine($"newsletter: {contract.EmailAddress}");
    return new ApiResult<bool> { Data = true };
});

app.MapPost("/api/email/contact-us", (ContactUsContract contract) =>
{
    var errors = new List<MediationError>();
    Check(!string.IsNullOrWhiteSpace(contract.Name), nameof(contract.Name), "Name is required", errors);
    CheckEmail(contract.EmailAddress, errors);
    Check(Regex.IsMatch(contract.PhoneNumber ?? "", @"^\d{10}$"), nameof(contract.PhoneNumber), "Phone number must have 10 digits", errors);
    Check(!string.IsNullOrWhiteSpace(contract.Message), nameof(contract.Message), "Message is required", errors);
    if (errors.Any()) return new ApiResult<bool> { Errors = errors };
    lock (messages) messages.Add(contract);
    System.Console.WriteLine($"contact-us: {contract.Name} <{contract.EmailAddress}> {contract.PhoneNumber}: {contract.Message}");
    return new ApiResult<bool> { Data = true };
});

app.Run();

static void CheckEmail(string email, List<MediationError> errors) =>
    Check(Regex.IsMatch(email ?? "", @"^[^@\s]+@[^@\s]+\.[^@\s]+$"), "EmailAddress", "Email address is invalid", errors);

static void Check(bool valid, string property, string message, List<MediationError> errors)
{
    if (!valid) errors.Add(new MediationError { PropertyName = property, ErrorMessage = message });
}
