! Stand-in COM server template file (the installed templates are not here): the user's own additions to the instance data type.
