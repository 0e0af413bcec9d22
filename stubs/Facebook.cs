// Stand-in for the social SDK: only the namespace that src/ imports.
namespace Facebook.Unity
{
}
