<%@ WebService Language="C#" Class="kozszolgalati.services.IratmintaTransport" %>
