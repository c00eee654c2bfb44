#!/bin/sh
# Stand-in for the controller's C compiler: compiles project/src/src.c with the machine's cc
# against project/src/spider.h. The object file project/src/src.o is the built logic;
# cc's messages go to log.txt, which CompilerLib.compiler.Build reads.
cd "$(dirname "$0")"
rm -f project/src/src.o
LC_ALL=C cc -c project/src/src.c -o project/src/src.o > log.txt 2>&1
