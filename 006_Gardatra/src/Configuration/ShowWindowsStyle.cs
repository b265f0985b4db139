namespace Gardatra.Configuration
{
}
