! Stand-in COM server template file (the installed templates are not here): the implementation of the COM class's methods.
