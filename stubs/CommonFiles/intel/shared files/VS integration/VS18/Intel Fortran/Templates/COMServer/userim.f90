! Stand-in COM server template file (the installed templates are not here): the user's own implementation of the interface's methods.
