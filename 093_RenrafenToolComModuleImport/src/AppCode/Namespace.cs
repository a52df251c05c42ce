// ImportParseAlibabaService.cs imports this namespace; no type of it is in use.
namespace Renrafen.Tool.ComModule.Import.AppCode
{
}
