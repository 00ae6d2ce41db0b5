/*
 * Describes one resolver type: its DBResolverSetAttribute, the RelatedSetAttribute entries on the
 * type, and the resolver methods found on it by reflection. Each resolver method is wrapped in a
 * ResolveMethod, and the list is ordered so that methods able to create new sets come first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace BL.DBUpgrade
{
    class ResolveSet
    {
        public DBResolverSetAttribute Info { get; private set; }
        public List<RelatedSetAttribute> Relationships { get; private set; }
        public List<ResolveMethod> Resolvers { get; private set; }
        public bool HasNewSetResolver { get; private set; }


        public ResolveSet(DBResolverSetAttribute setInfo, Type resolverType)
        {
            this.Info = setInfo;
            this.Relationships = new List<RelatedSetAttribute>();
            this.InitRelationships(resolverType);
            this.InitResolverMethods(resolverType);
        }

        /// <summary>
        /// Relationships stays the empty list from the constructor when the type has no
        /// RelatedSetAttribute.
        /// </summary>
        private void InitRelationships(Type resolverType)
        {
            var relatedSetAttributes = resolverType.GetCustomAttributes(typeof(RelatedSetAttribute), true);
            if (relatedSetAttributes.Length == 0)
            {
                return;
            }

            this.Relationships = new List<RelatedSetAttribute>(relatedSetAttributes.Length);
            foreach (var relatedSetAttribute in relatedSetAttributes)
            {
                this.Relationships.Add(relatedSetAttribute as RelatedSetAttribute);
            }
        }

        /// <summary>
        /// A method qualifies only if it is public and static, carries DBResolverAttribute, takes
        /// exactly one parameter of type IResolverConext, and returns void; any other method is
        /// ignored without error.
        /// </summary>
        private void InitResolverMethods(Type resolveType)
        {
            var resolveMethodsInfo = resolveType.GetMethods(BindingFlags.Static | BindingFlags.Public)
                                              .Where(x =>
                                              {
                                                  if (x.GetCustomAttributes(typeof(DBResolverAttribute), true).Length != 0)
                                                  {
                                                      var parameters = x.GetParameters();
                                                      var isSameParameterType = parameters.Select(y => y.ParameterType).SequenceEqual(new Type[] { typeof(IResolverConext) });
                                                      if (isSameParameterType)
                                                      {
                                                          return x.ReturnType == typeof(void);
                                                      }
                                                  }
                                                  return false;
                                              }).ToList();

            this.Resolvers = resolveMethodsInfo.Select(x => new ResolveMethod(x)).ToList();

            // List.Sort is not stable, so methods within the same group may not keep their
            // reflection order.
            this.Resolvers.Sort((x, y) => this.CompareResolveMethod(x, y));
            this.HasNewSetResolver = this.Resolvers.Any(x => x.HasNewSet);
        }

        /// <summary>
        /// Orders resolvers with new sets before those without; any two in the same group compare
        /// equal. Example: for A without new sets and B with them, B is placed first.
        /// </summary>
        private int CompareResolveMethod(ResolveMethod x, ResolveMethod y)
        {
            if (x.HasNewSet != y.HasNewSet)
            {
                return x.HasNewSet ? -1 : 1;
            }

            return 0;
        }
    }
}
