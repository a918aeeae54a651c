// Stand-in for the Prime31 plug-ins: both scripts say `using Prime31;` and call nothing of it.
namespace Prime31
{
}
