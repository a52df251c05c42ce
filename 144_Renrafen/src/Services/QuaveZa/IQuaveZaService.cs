namespace Services.QuaveZa
{
    /// <summary>
    /// The Youzan (QuaveZa) item calls as ItemApiClient asks for them: the members are those of
    /// Renrafen.ToolBox.Business.IService.ToolServer.QuaveZa.IAPIQuaveZaItemService.
    /// </summary>
    internal interface IQuaveZaService : Renrafen.ToolBox.Business.IService.ToolServer.QuaveZa.IAPIQuaveZaItemService
    {
    }
}
