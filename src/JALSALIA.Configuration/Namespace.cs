// MakerFunction.cs imports this namespace and uses nothing in it.
namespace JALSALIA.Configuration
{
}
