/*
 * Carries a banner request's inputs (search text, page, type, code and an optional view path) into
 * AdsComponent. Page must parse as an integer when it is non-empty. The filtered page of ad
 * contents comes back in ViewModel for the Razor view.
 */
using System;

namespace SERP.MvcModules.Ads.Models
{
    public class AdsViewModel
    {
        public AdsViewModel(string textSearch, string page, Framework.Common.Pagination<AdsMng.Business.Models.AdsContentResponseModel> viewModel, string type)
        {
            TextSearch = textSearch;
            Page = page;
            ViewModel = viewModel;
            Type = type;
        }
        public AdsViewModel(string type)
        {
            Type = type;
        }
        public AdsViewModel()
        {

        }

        public string TextSearch { get; set; }
        public string Page { get; set; }
        public string Type { get; set; }
        public string ViewPath { get; set; }
        public string Code { get; set; }
        public Framework.Common.Pagination<AdsMng.Business.Models.AdsContentResponseModel> ViewModel { get; set; }
    }
}
