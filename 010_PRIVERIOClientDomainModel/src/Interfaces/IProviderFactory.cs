/*
 * Builds an IProvider from a tenancy id, a provider policy, a browser title, a user name and an
 * IServiceProvider for service lookup.
 */
using System;
using PRIVERIO.Client.CommonServices.Models;

namespace PRIVERIO.Client.DomainModel.Interfaces
{
    public interface IProviderFactory
    {
        IProvider CreateProvider(Guid bifrostTenancyId, ProviderPolicy policy, string browserTitle, string userName, IServiceProvider serviceProvider);
    }
}
