# VirtualRoom on Mono: see README.md
SLN = VirtualRoom.sln
MONO_PACKAGES = mono-devel libmono-system-data-linq4.0-cil libmono-system-web4.0-cil \
	libmono-system-web-services4.0-cil libmono-system-web-extensions4.0-cil

.PHONY: deps db build test stop

deps:
	apt-get update -qq
	DEBIAN_FRONTEND=noninteractive apt-get install -y -qq $(MONO_PACKAGES) mariadb-server \
		mono-fastcgi-server4 nginx-light >/dev/null

db:
	stubs/mariadb.sh

build:
	dotnet build $(SLN)

test: db
	dotnet test $(SLN)

stop:
	-[ -f run/mariadb.pid ] && kill $$(cat run/mariadb.pid) && while [ -f run/mariadb.pid ]; do sleep 1; done
