namespace Alvivia.RestHelper
{
}
