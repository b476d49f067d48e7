// Stand-in for the Prime31 plug-ins, which are not here: SubMenusManager names their namespace and calls none of its members.
namespace Prime31
{
}
