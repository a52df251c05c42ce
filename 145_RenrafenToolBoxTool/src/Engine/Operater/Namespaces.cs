// Namespaces that the operaters import (using) but whose types they do not use.

namespace Renrafen.ToolBox.Tool.Dal
{
}

namespace Renrafen.ToolBox.Tool.Engine.DataPlatform
{
}
