// Stand-in for the Soomla SDK: DiffusionPlatform.cs names its namespace and calls nothing of it.
namespace Soomla
{
}
