using System.Net.Http;
using PRIVERIO.Client.DomainModel.Models;

namespace PRIVERIO.Client.DomainModel.Helpers;


/// <summary>
/// Subscribers receive the new state through ConnectivityChangeEventArgs.
/// </summary>
public delegate void NetworkChangeEventHandler(object source, ConnectivityChangeEventArgs e);
