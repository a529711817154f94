/*
 * Stand-in for kernel32.dll's AttachConsole, which Program.Main calls before the
 * command-line view. On Linux a console program already writes to its caller's
 * terminal, so attaching always succeeds. App.config maps kernel32.dll here for Mono.
 */
int AttachConsole(int dwProcessId)
{
	(void)dwProcessId;
	return 1;
}
