! Stand-in COM server template file (the installed templates are not here): the COM class's derived type and its instance data.
