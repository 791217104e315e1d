/*
 * Renders the ad contents of one ad position. InvokeAsync reads the application id from
 * configuration and looks up the position by the view model's type and code. It then fetches that
 * position's contents and keeps only published items whose related object code matches the
 * requested code. The result is stored on the view model and rendered with its view path, which
 * defaults to the banner list view.
 */
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Configuration;
using System;
using System.Threading.Tasks;
using SERP.AdsMng.Business.Models;
using SERP.AdsMng.Business;
using SERP.Framework.Common;
using System.Linq;
using SERP.AdsMng.Entities;
using System.Collections.Generic;
using SERP.MvcModules.Ads.Models;

namespace SERP.MvcModules.Ads.Components
{
    public class AdsComponent : ViewComponent
    {
        private readonly IAdsPositionRepository _adsRepository;
        private readonly IConfiguration _configuration;
        private readonly IAdsContentRepository _adsContent;
        public AdsComponent(IAdsPositionRepository adsRepository, IConfiguration configuration, IAdsContentRepository adsContent)
        {
            _adsRepository = adsRepository;
            _configuration = configuration;
            _adsContent = adsContent;

        }
        public async Task<IViewComponentResult> InvokeAsync(AdsViewModel viewModel)
        {
            if (viewModel == null)
            {
                viewModel = new AdsViewModel();
            }
            // The setting must hold a valid GUID; Guid.Parse throws when it is missing or
            // malformed, so the component fails before any lookup.
            Guid applicationId = Guid.Parse(_configuration["ApiSettings:ApplicationId"]);

            var param = new AdsPositionQueryModel
            {
                Type = String.IsNullOrEmpty(viewModel.Type) ? "position" : viewModel.Type,
                Sort = "-order",
                PageSize = 10,
                CurrentPage = String.IsNullOrEmpty(viewModel.Page) ? 1 : int.Parse(viewModel.Page),
                FullTextSearch = viewModel.TextSearch
            };
            // The position found for this type and code is mapped to a response model; a missing
            // position is handled by the null check below.
            var position = AutoMapperUtils.AutoMap<AdsPositionEntity, AdsPositionResponseModel>(
                                        await _adsRepository.FindByCodeAsync(applicationId, viewModel.Type, viewModel.Code)
                                        );

            // When no position is found, the filter gets a single empty-string id rather than an
            // empty list.
            var adsContentQueryModel = new AdsContentQueryModel()
            {
                PositionIds = new List<string>() { position?.Id.ToString() ?? string.Empty }
            };
            var adsContents = AutoMapperUtils.AutoMap<AdsContentEntity, AdsContentResponseModel>
                (await _adsContent.GetAllAsync(applicationId, adsContentQueryModel));

            // Where is deferred, so this code and publish filter runs only when the view
            // enumerates Content.
            adsContents.Content = adsContents?.Content.Where(m => m.RelatedObj.ObjectCode == viewModel.Code && m.IsPublish == true);
            viewModel.ViewModel = adsContents;
            if (string.IsNullOrEmpty(viewModel.ViewPath))
            {
                viewModel.ViewPath = "~/Views/PortalModules/Banners/BannerList.cshtml";
            }
            return View(viewModel.ViewPath, viewModel);
        }
    }
}
