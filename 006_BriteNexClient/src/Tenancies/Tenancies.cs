using System.CodeDom.Compiler;
using System.Text.Json;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using BriteNex.Client.Models;
using BriteNex.Client;
using System.Threading;
using System.Text.Json.Serialization;
using System.Net.Http;
using BriteNex.Client.Models.Requests;
using BriteNex.Client.Models.Responses;


namespace BriteNex.Client.Tenancies
{
	using System = global::System;
	/// <summary>Binder class for tenancies routes.</summary>
	[GeneratedCode("bifrost-generator", "1.0.0")]
	public class TenanciesNodeRequestBinder : ITenanciesNodeRequestBinder
	{
		private readonly InternalBifrostClient _client;
		private readonly string _route;

		private string? _select;
		private string? _expand;
		private string? _orderBy;
		private string? _filter;
		private int? _top;
		private int? _skip;
		private bool? _count;

		public TenanciesNodeRequestBinder(InternalBifrostClient internalClient, string route)
		{
			_client = internalClient;
			_route = route;
		}

		public ITenanciesNodeRequestBinder Select(string select){ _select = select; return this; }
		public ITenanciesNodeRequestBinder Expand(string expand){ _expand = expand; return this; }
		public ITenanciesNodeRequestBinder OrderBy(string orderBy){ _orderBy = orderBy; return this; }
		public ITenanciesNodeRequestBinder Filter(string filter){ _filter = filter; return this; }
		public ITenanciesNodeRequestBinder Top(int top){ _top = top; return this; }
		public ITenanciesNodeRequestBinder Skip(int skip){ _skip = skip; return this; }
		public ITenanciesNodeRequestBinder Count(bool count){ _count = count; return this; }

		public ITenanciesNodeGetRequestSender Get()
		{
			var queryParams = string.Empty;

			queryParams = InternalBifrostClient.BuildQueryParams(
					new Dictionary<string, object?> { { "$select", _select }, { "$expand", _expand }, { "$orderBy", _orderBy }, { "$filter", _filter }, { "$top", _top }, { "$skip", _skip }, { "$count", _count }
				});

			var request = InternalBifrostClient.CreateRequest(
				HttpMethod.Get,
				_route + queryParams,
				"1",
				false
				);

			return new TenanciesNodeGetRequestSender(_client, request);
		}

		public ITenanciesNodePostRequestSender Post( Tenancy body  )
		{
			var queryParams = string.Empty;

			queryParams = InternalBifrostClient.BuildQueryParams(
					new Dictionary<string, object?> { { "$select", _select }, { "$expand", _expand }, { "$orderBy", _orderBy }, { "$top", _top }, { "$skip", _skip }, { "$count", _count }
				});

			var request = InternalBifrostClient.CreateRequest(
				HttpMethod.Post,
				_route + queryParams,
				"1",
				false,
				body,
				"application/json");

			return new TenanciesNodePostRequestSender(_client, request);
		}

		public ITenanciesNodeGetRequestSenderV1 GetV1()
		{
			var queryParams = string.Empty;

			queryParams = InternalBifrostClient.BuildQueryParams(
					new Dictionary<string, object?> { { "$select", _select }, { "$expand", _expand }, { "$orderBy", _orderBy }, { "$filter", _filter }, { "$top", _top }, { "$skip", _skip }, { "$count", _count }
				});

			var request = InternalBifrostClient.CreateRequest(
				HttpMethod.Get,
				_route + queryParams,
				"1",
				false
				);

			return new TenanciesNodeGetRequestSenderV1(_client, request);
		}

		public ITenanciesNodePostRequestSenderV1 PostV1( Tenancy body  )
		{
			var queryParams = string.Empty;

			queryParams = InternalBifrostClient.BuildQueryParams(
					new Dictionary<string, object?> { { "$select", _select }, { "$expand", _expand }, { "$orderBy", _orderBy }, { "$top", _top }, { "$skip", _skip }, { "$count", _count }
				});

			var request = InternalBifrostClient.CreateRequest(
				HttpMethod.Post,
				_route + queryParams,
				"1",
				false,
				body,
				"application/json");

			return new TenanciesNodePostRequestSenderV1(_client, request);
		}

		public ITenanciesNodeGetRequestSenderV2 GetV2()
		{
			var queryParams = string.Empty;

			queryParams = InternalBifrostClient.BuildQueryParams(
					new Dictionary<string, object?> { { "$select", _select }, { "$expand", _expand }, { "$orderBy", _orderBy }, { "$filter", _filter }, { "$top", _top }, { "$skip", _skip }, { "$count", _count }
				});

			var request = InternalBifrostClient.CreateRequest(
				HttpMethod.Get,
				_route + queryParams,
				"2",
				false
				);

			return new TenanciesNodeGetRequestSenderV2(_client, request);
		}

		public ITenanciesNodePostRequestSenderV2 PostV2( Tenancy body  )
		{
			var queryParams = string.Empty;

			queryParams = InternalBifrostClient.BuildQueryParams(
					new Dictionary<string, object?> { { "$select", _select }, { "$expand", _expand }, { "$orderBy", _orderBy }, { "$top", _top }, { "$skip", _skip }, { "$count", _count }
				});

			var request = InternalBifrostClient.CreateRequest(
				HttpMethod.Post,
				_route + queryParams,
				"2",
				false,
				body,
				"application/json");

			return new TenanciesNodePostRequestSenderV2(_client, request);
		}
	}

	/// <summary>Sender class for GET requests.</summary>
	[GeneratedCode("bifrost-generator", "1.0.0")]
	public class TenanciesNodeGetRequestSender : ITenanciesNodeGetRequestSender, IRequestSender
	{
		private readonly InternalBifrostClient _client;
		private readonly RequestMessage _request;
		private Func<RequestMessage, Task<TenanciesGetAllResponse>>? customGetAsync { get; set; }

		public TenanciesNodeGetRequestSender(InternalBifrostClient internalClient, RequestMessage request)
		{
			_client = internalClient;
			_request = request;
			Options = _client.Options;
			ServiceProvider = _client.ServiceProvider;
		}

		public RequestMessage Request => _request;
		public BriteNex.Client.Options.BifrostClientOptions Options { get; }
		public IServiceProvider ServiceProvider { get; }

		public async System.Threading.Tasks.Task<TenanciesGetAllResponse> ExecuteAsync(CancellationToken cancellationToken = default)
		{
			if (customGetAsync != null)
			{
				return await customGetAsync(_request);
			}
			return await _client.SendAsync<TenanciesGetAllResponse>(_request, cancellationToken);
		}

		public async System.Threading.Tasks.Task<HttpResponseMessage> ExecuteRawAsync(CancellationToken cancellationToken = default)
		{
			return await _client.SendRawAsync(_request, cancellationToken);
		}
	}

	/// <summary>Sender class for POST requests.</summary>
	[GeneratedCode("bifrost-generator", "1.0.0")]
	public class TenanciesNodePostRequestSender : ITenanciesNodePostRequestSender, IRequestSender
	{
		private readonly InternalBifrostClient _client;
		private readonly RequestMessage _request;
		private Func<RequestMessage, Task<Tenancy>>? customPostAsync { get; set; }

		public TenanciesNodePostRequestSender(InternalBifrostClient internalClient, RequestMessage request)
		{
			_client = internalClient;
			_request = request;
			Options = _client.Options;
			ServiceProvider = _client.ServiceProvider;
		}

		public RequestMessage Request => _request;
		public BriteNex.Client.Options.BifrostClientOptions Options { get; }
		public IServiceProvider ServiceProvider { get; }

		public async System.Threading.Tasks.Task<Tenancy> ExecuteAsync(CancellationToken cancellationToken = default)
		{
			if (customPostAsync != null)
			{
				return await customPostAsync(_request);
			}
			return await _client.SendAsync<Tenancy>(_request, cancellationToken);
		}

		public async System.Threading.Tasks.Task<HttpResponseMessage> ExecuteRawAsync(CancellationToken cancellationToken = default)
		{
			return await _client.SendRawAsync(_request, cancellationToken);
		}
	}

	/// <summary>Sender class for GET requests.</summary>
	[GeneratedCode("bifrost-generator", "1.0.0")]
	public class TenanciesNodeGetRequestSenderV1 : ITenanciesNodeGetRequestSenderV1, IRequestSender
	{
		private readonly InternalBifrostClient _client;
		private readonly RequestMessage _request;
		private Func<RequestMessage, Task<TenanciesGetAllResponse>>? customGetAsync { get; set; }

		public TenanciesNodeGetRequestSenderV1(InternalBifrostClient internalClient, RequestMessage request)
		{
			_client = internalClient;
			_request = request;
			Options = _client.Options;
			ServiceProvider = _client.ServiceProvider;
		}

		public RequestMessage Request => _request;
		public BriteNex.Client.Options.BifrostClientOptions Options { get; }
		public IServiceProvider ServiceProvider { get; }

		public async System.Threading.Tasks.Task<TenanciesGetAllResponse> ExecuteAsync(CancellationToken cancellationToken = default)
		{
			if (customGetAsync != null)
			{
				return await customGetAsync(_request);
			}
			return await _client.SendAsync<TenanciesGetAllResponse>(_request, cancellationToken);
		}

		public async System.Threading.Tasks.Task<HttpResponseMessage> ExecuteRawAsync(CancellationToken cancellationToken = default)
		{
			return await _client.SendRawAsync(_request, cancellationToken);
		}
	}

	/// <summary>Sender class for POST requests.</summary>
	[GeneratedCode("bifrost-generator", "1.0.0")]
	public class TenanciesNodePostRequestSenderV1 : ITenanciesNodePostRequestSenderV1, IRequestSender
	{
		private readonly InternalBifrostClient _client;
		private readonly RequestMessage _request;
		private Func<RequestMessage, Task<Tenancy>>? customPostAsync { get; set; }

		public TenanciesNodePostRequestSenderV1(InternalBifrostClient internalClient, RequestMessage request)
		{
			_client = internalClient;
			_request = request;
			Options = _client.Options;
			ServiceProvider = _client.ServiceProvider;
		}

		public RequestMessage Request => _request;
		public BriteNex.Client.Options.BifrostClientOptions Options { get; }
		public IServiceProvider ServiceProvider { get; }

		public async System.Threading.Tasks.Task<Tenancy> ExecuteAsync(CancellationToken cancellationToken = default)
		{
			if (customPostAsync != null)
			{
				return await customPostAsync(_request);
			}
			return await _client.SendAsync<Tenancy>(_request, cancellationToken);
		}

		public async System.Threading.Tasks.Task<HttpResponseMessage> ExecuteRawAsync(CancellationToken cancellationToken = default)
		{
			return await _client.SendRawAsync(_request, cancellationToken);
		}
	}

	/// <summary>Sender class for GET requests.</summary>
	[GeneratedCode("bifrost-generator", "1.0.0")]
	public class TenanciesNodeGetRequestSenderV2 : ITenanciesNodeGetRequestSenderV2, IRequestSender
	{
		private readonly InternalBifrostClient _client;
		private readonly RequestMessage _request;
		private Func<RequestMessage, Task<TenanciesGetAllResponse>>? customGetAsync { get; set; }

		public TenanciesNodeGetRequestSenderV2(InternalBifrostClient internalClient, RequestMessage request)
		{
			_client = internalClient;
			_request = request;
			Options = _client.Options;
			ServiceProvider = _client.ServiceProvider;
		}

		public RequestMessage Request => _request;
		public BriteNex.Client.Options.BifrostClientOptions Options { get; }
		public IServiceProvider ServiceProvider { get; }

		public async System.Threading.Tasks.Task<TenanciesGetAllResponse> ExecuteAsync(CancellationToken cancellationToken = default)
		{
			if (customGetAsync != null)
			{
				return await customGetAsync(_request);
			}
			return await _client.SendAsync<TenanciesGetAllResponse>(_request, cancellationToken);
		}

		public async System.Threading.Tasks.Task<HttpResponseMessage> ExecuteRawAsync(CancellationToken cancellationToken = default)
		{
			return await _client.SendRawAsync(_request, cancellationToken);
		}
	}

	/// <summary>Sender class for POST requests.</summary>
	[GeneratedCode("bifrost-generator", "1.0.0")]
	public class TenanciesNodePostRequestSenderV2 : ITenanciesNodePostRequestSenderV2, IRequestSender
	{
		private readonly InternalBifrostClient _client;
		private readonly RequestMessage _request;
		private Func<RequestMessage, Task<Tenancy>>? customPostAsync { get; set; }

		public TenanciesNodePostRequestSenderV2(InternalBifrostClient internalClient, RequestMessage request)
		{
			_client = internalClient;
			_request = request;
			Options = _client.Options;
			ServiceProvider = _client.ServiceProvider;
		}

		public RequestMessage Request => _request;
		public BriteNex.Client.Options.BifrostClientOptions Options { get; }
		public IServiceProvider ServiceProvider { get; }

		public async System.Threading.Tasks.Task<Tenancy> ExecuteAsync(CancellationToken cancellationToken = default)
		{
			if (customPostAsync != null)
			{
				return await customPostAsync(_request);
			}
			return await _client.SendAsync<Tenancy>(_request, cancellationToken);
		}

		public async System.Threading.Tasks.Task<HttpResponseMessage> ExecuteRawAsync(CancellationToken cancellationToken = default)
		{
			return await _client.SendRawAsync(_request, cancellationToken);
		}
	}

}

namespace BriteNex.Client.Tenancies
{
	/// <summary>Node class.</summary>
	[GeneratedCode("bifrost-generator", "1.0.0")]
	public class TenanciesTenancyIdNode : RequestNode, ITenanciesTenancyIdNode
	{
		private readonly InternalBifrostClient _client;
		public TenanciesTenancyIdNode(RequestNode? parent, Guid tenancyId, InternalBifrostClient internalClient) : base(parent, "tenancy-id", tenancyId)
		{
			_client = internalClient;
		}

		public ITenanciesTenancyIdAdminsNode Admins => new TenanciesTenancyIdAdminsNode(
															this,
															_client );
		public ITenanciesTenancyIdApplicationsNode Applications => new TenanciesTenancyIdApplicationsNode(
															this,
															_client );
		public ITenanciesTenancyIdAuthenticationNode Authentication => new TenanciesTenancyIdAuthenticationNode(
															this,
															_client );
		public ITenanciesTenancyIdPriverioNode Priverio => new TenanciesTenancyIdPriverioNode(
															this,
															_client );
		public ITenanciesTenancyIdCurrenciesNode Currencies => new TenanciesTenancyIdCurrenciesNode(
															this,
															_client );
		public ITenanciesTenancyIdDomainsNode Domains => new TenanciesTenancyIdDomainsNode(
															this,
															_client );
		public ITenanciesTenancyIdFeatureflagsNode Featureflags => new TenanciesTenancyIdFeatureflagsNode(
															this,
															_client );
		public ITenanciesTenancyIdGcrsNode Gcrs => new TenanciesTenancyIdGcrsNode(
															this,
															_client );
		public ITenanciesTenancyIdIdentifiersNode Identifiers => new TenanciesTenancyIdIdentifiersNode(
															this,
															_client );
		public ITenanciesTenancyIdIdentityNode Identity => new TenanciesTenancyIdIdentityNode(
															this,
															_client );
		public ITenanciesTenancyIdInshopNode Inshop => new TenanciesTenancyIdInshopNode(
															this,
															_client );
		public ITenanciesTenancyIdLanguagesNode Languages => new TenanciesTenancyIdLanguagesNode(
															this,
															_client );
		public ITenanciesTenancyIdMetadataNode Metadata => new TenanciesTenancyIdMetadataNode(
															this,
															_client );
		public ITenanciesTenancyIdSecurityQuestionsNode SecurityQuestions => new TenanciesTenancyIdSecurityQuestionsNode(
															this,
															_client );

		public ITenanciesTenancyIdNodeRequestBinder Request()
		{
			return new TenanciesTenancyIdNodeRequestBinder(_client, GetPath());
		}
	}

}

namespace BriteNex.Client.Tenancies
{
    using System = global::System;

	/// <summary>Binder class for single tenancy routes.</summary>
	[GeneratedCode("bifrost-generator", "1.0.0")]
	public class TenanciesTenancyIdNodeRequestBinder : ITenanciesTenancyIdNodeRequestBinder
	{
		private readonly InternalBifrostClient _client;
		private readonly string _route;

		private string? _select;
		private string? _expand;

		public TenanciesTenancyIdNodeRequestBinder(InternalBifrostClient internalClient, string route)
		{
			_client = internalClient;
			_route = route;
		}

		public ITenanciesTenancyIdNodeRequestBinder Select(string select){ _select = select; return this; }
		public ITenanciesTenancyIdNodeRequestBinder Expand(string expand){ _expand = expand; return this; }

		public ITenanciesTenancyIdNodeGetRequestSender Get()
		{
			var queryParams = string.Empty;

			queryParams = InternalBifrostClient.BuildQueryParams(
					new Dictionary<string, object?> { { "$select", _select }, { "$expand", _expand }
				});

			var request = InternalBifrostClient.CreateRequest(
				HttpMethod.Get,
				_route + queryParams,
				"1",
				false
				);

			return new TenanciesTenancyIdNodeGetRequestSender(_client, request);
		}

		public ITenanciesTenancyIdNodePatchRequestSender Patch( TenanciesPatchRequest body  )
		{
			var queryParams = string.Empty;

			queryParams = InternalBifrostClient.BuildQueryParams(
					new Dictionary<string, object?> { { "$select", _select }, { "$expand", _expand }
				});

			var request = InternalBifrostClient.CreateRequest(
				HttpMethod.Patch,
				_route + queryParams,
				"1",
				false,
				body,
				"application/json");

			return new TenanciesTenancyIdNodePatchRequestSender(_client, request);
		}

		public ITenanciesTenancyIdNodeGetRequestSenderV1 GetV1()
		{
			var queryParams = string.Empty;

			queryParams = InternalBifrostClient.BuildQueryParams(
					new Dictionary<string, object?> { { "$select", _select }, { "$expand", _expand }
				});

			var request = InternalBifrostClient.CreateRequest(
				HttpMethod.Get,
				_route + queryParams,
				"1",
				false
				);

			return new TenanciesTenancyIdNodeGetRequestSenderV1(_client, request);
		}

		public ITenanciesTenancyIdNodePatchRequestSenderV1 PatchV1( TenanciesPatchRequest body  )
		{
			var queryParams = string.Empty;

			queryParams = InternalBifrostClient.BuildQueryParams(
					new Dictionary<string, object?> { { "$select", _select }, { "$expand", _expand }
				});

			var request = InternalBifrostClient.CreateRequest(
				HttpMethod.Patch,
				_route + queryParams,
				"1",
				false,
				body,
				"application/json");

			return new TenanciesTenancyIdNodePatchRequestSenderV1(_client, request);
		}

		public ITenanciesTenancyIdNodeGetRequestSenderV2 GetV2()
		{
			var queryParams = string.Empty;

			queryParams = InternalBifrostClient.BuildQueryParams(
					new Dictionary<string, object?> { { "$select", _select }, { "$expand", _expand }
				});

			var request = InternalBifrostClient.CreateRequest(
				HttpMethod.Get,
				_route + queryParams,
				"2",
				false
				);

			return new TenanciesTenancyIdNodeGetRequestSenderV2(_client, request);
		}

		public ITenanciesTenancyIdNodePatchRequestSenderV2 PatchV2( TenanciesPatchRequest body  )
		{
			var queryParams = string.Empty;

			queryParams = InternalBifrostClient.BuildQueryParams(
					new Dictionary<string, object?> { { "$select", _select }, { "$expand", _expand }
				});

			var request = InternalBifrostClient.CreateRequest(
				HttpMethod.Patch,
				_route + queryParams,
				"2",
				false,
				body,
				"application/json");

			return new TenanciesTenancyIdNodePatchRequestSenderV2(_client, request);
		}
	}

	/// <summary>Sender class for GET requests.</summary>
	[GeneratedCode("bifrost-generator", "1.0.0")]
	public class TenanciesTenancyIdNodeGetRequestSender : ITenanciesTenancyIdNodeGetRequestSender, IRequestSender
	{
		private readonly InternalBifrostClient _client;
		private readonly RequestMessage _request;
		private Func<RequestMessage, Task<Tenancy>>? customGetAsync { get; set; }

		public TenanciesTenancyIdNodeGetRequestSender(InternalBifrostClient internalClient, RequestMessage request)
		{
			_client = internalClient;
			_request = request;
			Options = _client.Options;
			ServiceProvider = _client.ServiceProvider;
		}

		public RequestMessage Request => _request;
		public BriteNex.Client.Options.BifrostClientOptions Options { get; }
		public IServiceProvider ServiceProvider { get; }

		public async System.Threading.Tasks.Task<Tenancy> ExecuteAsync(CancellationToken cancellationToken = default)
		{
			if (customGetAsync != null)
			{
				return await customGetAsync(_request);
			}
			return await _client.SendAsync<Tenancy>(_request, cancellationToken);
		}

		public async System.Threading.Tasks.Task<HttpResponseMessage> ExecuteRawAsync(CancellationToken cancellationToken = default)
		{
			return await _client.SendRawAsync(_request, cancellationToken);
		}
	}

	/// <summary>Sender class for PATCH requests.</summary>
	[GeneratedCode("bifrost-generator", "1.0.0")]
	public class TenanciesTenancyIdNodePatchRequestSender : ITenanciesTenancyIdNodePatchRequestSender, IRequestSender
	{
		private readonly InternalBifrostClient _client;
		private readonly RequestMessage _request;
		private Func<RequestMessage, Task<Tenancy>>? customPatchAsync { get; set; }

		public TenanciesTenancyIdNodePatchRequestSender(InternalBifrostClient internalClient, RequestMessage request)
		{
			_client = internalClient;
			_request = request;
			Options = _client.Options;
			ServiceProvider = _client.ServiceProvider;
		}

		public RequestMessage Request => _request;
		public BriteNex.Client.Options.BifrostClientOptions Options { get; }
		public IServiceProvider ServiceProvider { get; }

		public async System.Threading.Tasks.Task<Tenancy> ExecuteAsync(CancellationToken cancellationToken = default)
		{
			if (customPatchAsync != null)
			{
				return await customPatchAsync(_request);
			}
			return await _client.SendAsync<Tenancy>(_request, cancellationToken);
		}

		public async System.Threading.Tasks.Task<HttpResponseMessage> ExecuteRawAsync(CancellationToken cancellationToken = default)
		{
			return await _client.SendRawAsync(_request, cancellationToken);
		}
	}

	/// <summary>Sender class for GET requests.</summary>
	[GeneratedCode("bifrost-generator", "1.0.0")]
	public class TenanciesTenancyIdNodeGetRequestSenderV1 : ITenanciesTenancyIdNodeGetRequestSenderV1, IRequestSender
	{
		private readonly InternalBifrostClient _client;
		private readonly RequestMessage _request;
		private Func<RequestMessage, Task<Tenancy>>? customGetAsync { get; set; }

		public TenanciesTenancyIdNodeGetRequestSenderV1(InternalBifrostClient internalClient, RequestMessage request)
		{
			_client = internalClient;
			_request = request;
			Options = _client.Options;
			ServiceProvider = _client.ServiceProvider;
		}

		public RequestMessage Request => _request;
		public BriteNex.Client.Options.BifrostClientOptions Options { get; }
		public IServiceProvider ServiceProvider { get; }

		public async System.Threading.Tasks.Task<Tenancy> ExecuteAsync(CancellationToken cancellationToken = default)
		{
			if (customGetAsync != null)
			{
				return await customGetAsync(_request);
			}
			return await _client.SendAsync<Tenancy>(_request, cancellationToken);
		}

		public async System.Threading.Tasks.Task<HttpResponseMessage> ExecuteRawAsync(CancellationToken cancellationToken = default)
		{
			return await _client.SendRawAsync(_request, cancellationToken);
		}
	}

	/// <summary>Sender class for PATCH requests.</summary>
	[GeneratedCode("bifrost-generator", "1.0.0")]
	public class TenanciesTenancyIdNodePatchRequestSenderV1 : ITenanciesTenancyIdNodePatchRequestSenderV1, IRequestSender
	{
		private readonly InternalBifrostClient _client;
		private readonly RequestMessage _request;
		private Func<RequestMessage, Task<Tenancy>>? customPatchAsync { get; set; }

		public TenanciesTenancyIdNodePatchRequestSenderV1(InternalBifrostClient internalClient, RequestMessage request)
		{
			_client = internalClient;
			_request = request;
			Options = _client.Options;
			ServiceProvider = _client.ServiceProvider;
		}

		public RequestMessage Request => _request;
		public BriteNex.Client.Options.BifrostClientOptions Options { get; }
		public IServiceProvider ServiceProvider { get; }

		public async System.Threading.Tasks.Task<Tenancy> ExecuteAsync(CancellationToken cancellationToken = default)
		{
			if (customPatchAsync != null)
			{
				return await customPatchAsync(_request);
			}
			return await _client.SendAsync<Tenancy>(_request, cancellationToken);
		}

		public async System.Threading.Tasks.Task<HttpResponseMessage> ExecuteRawAsync(CancellationToken cancellationToken = default)
		{
			return await _client.SendRawAsync(_request, cancellationToken);
		}
	}
}
