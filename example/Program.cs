/*
 * Builds a web host that loads ad data from the JSON file named by the AdsData setting, registers
 * that one repository under both repository interfaces, and answers the root path by rendering the
 * ads view component.
 */
using System.IO;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.DependencyInjection;
using SERP.AdsMng.Business;
using SERP.MvcModules.Ads.Components;
using SERP.MvcModules.Ads.Models;

var builder = WebApplication.CreateBuilder(args);
builder.Services.AddControllersWithViews();
// One instance backs both interfaces, so position lookups and content queries read the same data,
// loaded once at startup.
var repository = new JsonAdsRepository(Path.Combine(builder.Environment.ContentRootPath, builder.Configuration["AdsData"]));
builder.Services.AddSingleton<IAdsPositionRepository>(repository);
builder.Services.AddSingleton<IAdsContentRepository>(repository);
var app = builder.Build();
app.MapControllers();
app.Run();

public class HomeController : Controller
{
    [HttpGet("/")]
    public IActionResult Index(AdsViewModel model)
    {
        // The model is filled from the request's query string, for example Type, Code and Page.
        return ViewComponent(typeof(AdsComponent), model);
    }
}
