! Stand-in COM server template file (the installed templates are not here): helper routines for registering the server and its classes.
