// Stand-in for the JsonFx package: the game imports JsonFx.Json, and nothing from it is used.
namespace JsonFx.Json
{
}
