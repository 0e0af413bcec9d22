// Stand-in for the back-end SDK: only the namespace that src/ imports.
namespace Parse
{
}
