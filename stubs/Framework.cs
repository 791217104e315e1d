// Stand-in for the SERP framework library: pagination and AutoMapper helpers.
using System.Collections.Generic;
using AutoMapper;

namespace SERP.Framework.Common
{
    public class Pagination<T>
    {
        public IEnumerable<T> Content { get; set; }
    }

    public static class AutoMapperUtils
    {
        public static TDest AutoMap<TSource, TDest>(TSource source)
        {
            return CreateMapper<TSource, TDest>().Map<TDest>(source);
        }

        public static Pagination<TDest> AutoMap<TSource, TDest>(Pagination<TSource> source)
        {
            return CreateMapper<TSource, TDest>().Map<Pagination<TDest>>(source);
        }

        private static IMapper CreateMapper<TSource, TDest>()
        {
            return new MapperConfiguration(cfg =>
            {
                cfg.CreateMap<TSource, TDest>();
                cfg.CreateMap<Pagination<TSource>, Pagination<TDest>>();
            }).CreateMapper();
        }
    }
}
