// Stand-in template file (the IDE's windowing sample templates are not here): the resource
// identifiers of the $projectname$ sample, which the wizard rewrites for $ivfsafeprojectname$.
#define IDD_$safeprojectname$_DIALOG   101
#define IDR_$ivfsafeprojectname$_MENU  102
#define IDI_$safeprojectname$_ICON     103
