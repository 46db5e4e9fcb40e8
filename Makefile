# VirtualRoom on Mono: see README.md
SHELL = /bin/bash
SLN = VirtualRoom.sln
MONO_PACKAGES = mono-devel libmono-system-data-linq4.0-cil libmono-system-web4.0-cil \
	libmono-system-web-services4.0-cil libmono-system-web-extensions4.0-cil

.PHONY: deps db test example run stop

deps:
	apt-get update -qq
	DEBIAN_FRONTEND=noninteractive apt-get install -y -qq $(MONO_PACKAGES) mariadb-server \
		mono-fastcgi-server4 nginx-light >/dev/null

db:
	stubs/mariadb.sh

test: run
	dotnet test $(SLN)

example: db
	dotnet build example/Example.csproj
	mono example/bin/Debug/net48/Example.exe

WEB = VirtualRoomDemoApp

run: db
	dotnet build $(WEB)/VirtualRoomDemoApp.csproj
	mkdir -p run/nginx
	[ -f run/fastcgi.pid ] || { nohup fastcgi-mono-server4 --applications=/:$(CURDIR)/$(WEB) \
		--socket=tcp:127.0.0.1:9000 --logfile=$(CURDIR)/run/fastcgi.log >>run/fastcgi.log 2>&1 & echo $$! >run/fastcgi.pid; }
	for i in $$(seq 60); do (exec 3<>/dev/tcp/127.0.0.1/9000) 2>/dev/null && break; sleep 1; done
	[ -f run/nginx.pid ] || nginx -p $(CURDIR)/ -c stubs/nginx.conf
	@echo "VirtualRoomDemoApp: http://127.0.0.1:8080/Default.aspx"

stop:
	-[ -f run/nginx.pid ] && nginx -p $(CURDIR)/ -c stubs/nginx.conf -s stop
	-[ -f run/fastcgi.pid ] && kill $$(cat run/fastcgi.pid); rm -f run/fastcgi.pid
	-[ -f run/mariadb.pid ] && kill $$(cat run/mariadb.pid) && while [ -f run/mariadb.pid ]; do sleep 1; done
