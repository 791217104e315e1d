// Stand-in for the ads-management library: entities, models, repositories over a JSON data file.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;
using System.Threading.Tasks;
using SERP.AdsMng.Business.Models;
using SERP.AdsMng.Entities;
using SERP.Framework.Common;

namespace SERP.AdsMng.Entities
{
    public class AdsPositionEntity
    {
        public Guid Id { get; set; }
        public Guid ApplicationId { get; set; }
        public string Type { get; set; }
        public string Code { get; set; }
    }

    public class AdsContentEntity
    {
        public Guid PositionId { get; set; }
        public string Title { get; set; }
        public string ImageUrl { get; set; }
        public string Link { get; set; }
        public bool IsPublish { get; set; }
        public RelatedObj RelatedObj { get; set; }
    }

    public class RelatedObj
    {
        public string ObjectCode { get; set; }
    }
}

namespace SERP.AdsMng.Business.Models
{
    public class AdsPositionQueryModel
    {
        public string Type { get; set; }
        public string Sort { get; set; }
        public int PageSize { get; set; }
        public int CurrentPage { get; set; }
        public string FullTextSearch { get; set; }
    }

    public class AdsPositionResponseModel
    {
        public Guid Id { get; set; }
    }

    public class AdsContentQueryModel
    {
        public List<string> PositionIds { get; set; }
    }

    public class AdsContentResponseModel
    {
        public string Title { get; set; }
        public string ImageUrl { get; set; }
        public string Link { get; set; }
        public bool IsPublish { get; set; }
        public RelatedObj RelatedObj { get; set; }
    }
}

namespace SERP.AdsMng.Business
{
    public interface IAdsPositionRepository
    {
        Task<AdsPositionEntity> FindByCodeAsync(Guid applicationId, string type, string code);
    }

    public interface IAdsContentRepository
    {
        Task<Pagination<AdsContentEntity>> GetAllAsync(Guid applicationId, AdsContentQueryModel query);
    }

    public class JsonAdsRepository : IAdsPositionRepository, IAdsContentRepository
    {
        private readonly AdsData _data;

        public JsonAdsRepository(string path)
        {
            _data = JsonSerializer.Deserialize<AdsData>(File.ReadAllText(path));
        }

        public Task<AdsPositionEntity> FindByCodeAsync(Guid applicationId, string type, string code)
        {
            return Task.FromResult(_data.Positions.FirstOrDefault(p => p.ApplicationId == applicationId && p.Type == type && p.Code == code));
        }

        public Task<Pagination<AdsContentEntity>> GetAllAsync(Guid applicationId, AdsContentQueryModel query)
        {
            var positionIds = _data.Positions
                .Where(p => p.ApplicationId == applicationId && query.PositionIds.Contains(p.Id.ToString()))
                .Select(p => p.Id);
            return Task.FromResult(new Pagination<AdsContentEntity>
            {
                Content = _data.Contents.Where(c => positionIds.Contains(c.PositionId)).ToList()
            });
        }

        private class AdsData
        {
            public List<AdsPositionEntity> Positions { get; set; }
            public List<AdsContentEntity> Contents { get; set; }
        }
    }
}
